/*
 * Represents one shape in a BIFF worksheet drawing as a set of optional child records, which it
 * reads, sizes and writes in one fixed order. Shapes are built in three ways: CreateFromComment
 * makes a comment text box, CreateFromPictureAnchor makes a picture frame, and
 * CreateGroupContainer makes a group header. The first two pass their default properties through
 * AddProperty, which sorts each one into the primary or the tertiary option table. When a sheet is
 * read, GetClientAnchorSheet turns a picture shape back into a worksheet anchor. It fetches the
 * image from the workbook's drawing group by the blip index in the options and restores the name,
 * description and title. ByteLength, ReadNoHeader and WriteNoHeader must list the children in the
 * same order, or the header length will not match the bytes written.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.IO;
using System.IO.Packaging;
using AlroRia.Drawing;
using AlroRia.Spreadsheet.Drawing;
using AlroRia.Spreadsheet.Formats.Biff.Records;
using AlroRia.Spreadsheet.Serialization;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    /// <summary>
    /// A shape container that sits in a group's list of file blocks next to nested groups, so it
    /// supplies its own SpId and anchor.
    /// </summary>
    internal class OfficeArtSpContainer : OfficeArtSpgrContainerFileBlock
    {
        #region Fields

        /// <summary>
        /// Each field is one optional child record. A null field means the record is absent, so
        /// ByteLength counts it as zero bytes and it is not written.
        /// </summary>
        private OfficeArtFSP _shapeProp;
        private OfficeArtFSPGR _shapeGroup;
        private OfficeArtChildAnchor    _childAnchor;
        private OfficeArtClientAnchorSheet _clientAnchor;
        private OfficeArtClientData _clientData;
        private OfficeArtClientTextbox _clientTextbox;
        private OfficeArtFOPT _shapePrimaryOptions;
        /// <summary>
        /// There are two slots for the secondary table. The first one sits before the anchors and
        /// the second after the client records. ReadNoHeader fills the second only when the first
        /// is still empty, so after a read at most one of them is set.
        /// </summary>
        private OfficeArtSecondaryFOPT _shapeSecondaryOptions1;
        private OfficeArtSecondaryFOPT _shapeSecondaryOptions2;
        private OfficeArtFPSPL _deletedShape;
        /// <summary>
        /// The tertiary table has the same pair of slots as the secondary one. AddProperty only
        /// ever fills _shapeTertiaryOptions1.
        /// </summary>
        private OfficeArtTertiaryFOPT _shapeTertiaryOptions2;
        private OfficeArtTertiaryFOPT _shapeTertiaryOptions1;

        #endregion

        #region Properties

        public override RecType RecordType { get { return RecType.OfficeArtSpContainer; } }

        protected override byte Version
        {
            // Version 0x0F marks this record as a container of other records.
            get { return 0x0F; }
        }

        protected override int ByteLength
        {
            get
            {

                // Entries follow the same order as WriteNoHeader. The sum does not depend on
                // order, but keeping the two lists side by side makes a missed child easy to spot.
                OfficeArtRecord[] vals = new OfficeArtRecord[]
                    {
                        _shapeGroup,
                        _shapeProp,
                        _deletedShape,
                        _shapePrimaryOptions,
                        _shapeSecondaryOptions1,
                        _shapeTertiaryOptions1,
                        _childAnchor,
                        ClientAnchor,
                        _clientData,
                        ClientTextbox,
                        _shapeSecondaryOptions2,
                        _shapeTertiaryOptions2
                    };
                // Null slots add 0. For example, a group header with only _shapeGroup and
                // _shapeProp set has a length equal to the sum of those two full lengths, header
                // bytes included.
                return vals.Sum(item => item == null ? 0 : item.FullByteLength);
            }
        }

        public OfficeArtClientTextbox ClientTextbox
        {
            get { return _clientTextbox; }
        }

        public OfficeArtClientAnchorSheet ClientAnchor
        {
            get { return _clientAnchor; }
        }

        /// <summary>
        /// Reads the id from the FSP child, so _shapeProp must be set; each factory method here
        /// sets it.
        /// </summary>
        public override uint SpId
        {
            get { return _shapeProp.SpId; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Creates an option table on first use, so a shape with no properties writes no such
        /// record. The metro blob goes to the tertiary table, where readers look for it; every
        /// other property to the primary table.
        /// </summary>
        public void AddProperty(OfficeArtFOPTE property)
        {
            if (property.OpId == OpId.MetroBlob)
            {
                if (_shapeTertiaryOptions1 == null) _shapeTertiaryOptions1 = new OfficeArtTertiaryFOPT();
                _shapeTertiaryOptions1.AddProperty(property);
                // Returning here keeps the metro blob out of the primary table.
                return;
            }
            if (_shapePrimaryOptions == null) _shapePrimaryOptions = new OfficeArtFOPT();
            _shapePrimaryOptions.AddProperty(property);
        }

        /// <summary>
        /// Builds a text box shape for a cell comment from four parts. The client data and text box
        /// come from the comment, the anchor comes from the comment's size and margins, and the
        /// properties come from GetCommentProperties.
        /// </summary>
        public static OfficeArtSpContainer CreateFromComment(Spreadsheet.Comment comment, uint spid, OfficeArtWriteContext context)
        {
            
            OfficeArtSpContainer result = new OfficeArtSpContainer();
            result._clientData = new OfficeArtClientData(comment, context);
            result._clientTextbox = new OfficeArtClientTextbox(comment, context);
            // The comment's width and height become the anchor's actual size, and its left and top
            // margins become the column and row offsets. FromAnchor then converts this absolute
            // anchor into the sheet anchor record.
            result._clientAnchor = OfficeArtClientAnchorSheet.FromAnchor(new AbsoluteAnchor(comment.Cell.Worksheet)
                                                                             {
                                                                                 ActualHeight = comment.Height,
                                                                                 ActualWidth = comment.Width,
                                                                                 ColumnOffset = comment.LeftMargin,
                                                                                 RowOffset = comment.TopMargin,
                                                                             });
            result._shapeProp = new OfficeArtFSP(spid) { FHaveAnchor = true};
            foreach (OfficeArtFOPTE item in GetCommentProperties())
                result.AddProperty(item);
            // The shape type is set before CheckCompatible so that check sees a text box together
            // with the anchor, text box record and primary table it is given.
            result._shapeProp.ShapeType = MSOSPT.msosptTextBox;
            // The primary table is non-null at this point. All 14 comment properties go to it,
            // because none of them is the metro blob.
            result._shapeProp.CheckCompatible(result.ClientAnchor, result.ClientTextbox, result._shapePrimaryOptions);
            return result;
        }

        /// <summary>
        /// Yields the fixed default properties of a comment box. Every entry is added to the
        /// primary option table.
        /// </summary>
        public static IEnumerable<OfficeArtFOPTE> GetCommentProperties()
        {
            yield return new OfficeArtFOPTE(OpId.LTxid, 0x0B7B2AC0);
            yield return new OfficeArtFOPTE(OpId.TxflTextFlow, MSOTXFL.msotxflHorzN);
            yield return new OfficeArtFOPTE(OpId.Txdir, MSOTXDIR.msotxdirContext);
            yield return new OfficeArtFOPTE(OpId.TextBooleanProperties, TextBooleanProperties.fAutoTextMargin | TextBooleanProperties.fUsefAutoTextMargin);
            yield return new OfficeArtFOPTE(OpId.Cxk, Msocxk.msocxkNone);
            // The fill and back fill use the same color triple.
            yield return new OfficeArtFOPTE(OpId.FillColor, new OfficeArtCOLORREF(0xFF, 0xFF, 0xE1));
            yield return new OfficeArtFOPTE(OpId.FillBackColor, new OfficeArtCOLORREF(0xFF, 0xFF, 0xE1));
            // Fill, line and shadow color modifiers all use the same system color index.
            yield return new OfficeArtFOPTE(OpId.FillCrMod, OfficeArtCOLORREF.SysColor(244));
            yield return new OfficeArtFOPTE(OpId.FillStyleBooleanProperties,
                                            FillStyleBooleanProperties.fFilled | FillStyleBooleanProperties.fUsefFilled);
            yield return new OfficeArtFOPTE(OpId.LineCrMod, OfficeArtCOLORREF.SysColor(244));
            yield return new OfficeArtFOPTE(OpId.ShadowColor, new OfficeArtCOLORREF(0, 0, 0));
            yield return new OfficeArtFOPTE(OpId.ShadowCrMod, OfficeArtCOLORREF.SysColor(244));
            yield return new OfficeArtFOPTE(OpId.ShadowStyleBooleanProperties,
                                            ShadowStyleBooleanProperties.fshadowObscured |
                                            ShadowStyleBooleanProperties.fShadow |
                                            ShadowStyleBooleanProperties.fUsefshadowObscured |
                                            ShadowStyleBooleanProperties.fUsefShadow);
            yield return new OfficeArtFOPTE(OpId.GroupShapeBooleanProperties,
                                            GroupShapeBooleanProperties.fUsefHidden);
        }

        /// <summary>
        /// A group header gets an FSP flagged as group and patriarch plus an FSPGR record. It has
        /// no anchor, options or client records.
        /// </summary>
        public static OfficeArtSpContainer CreateGroupContainer(uint spid)
        {
            return new OfficeArtSpContainer()
            {
                _shapeProp = new OfficeArtFSP(spid) { FGroup = true, FPatriarch = true },
                _shapeGroup = new OfficeArtFSPGR(),
            };
        }

        #endregion
        
        
        /// <summary>
        /// Tries each child slot in the same order that WriteNoHeader uses. Each call names the
        /// record type that slot expects, and slots whose record is not read stay null.
        /// </summary>
        protected override void ReadNoHeader(OfficeArtReadContext context)
        {
            // The start position lets the assertion below measure how far the children before the
            // client anchor have read.
            long offset = context.BaseStream.Position;

            _shapeGroup = context.ReadOptionalRecord<OfficeArtFSPGR>(RecType.OfficeArtFSPGR);
            _shapeProp = context.ReadOptionalRecord<OfficeArtFSP>(RecType.OfficeArtFSP);
            _deletedShape = context.ReadOptionalRecord<OfficeArtFPSPL>(RecType.OfficeArtFPSPL);
            _shapePrimaryOptions = context.ReadOptionalRecord<OfficeArtFOPT>(RecType.OfficeArtFOPT);
            _shapeSecondaryOptions1 = context.ReadOptionalRecord<OfficeArtSecondaryFOPT>(RecType.OfficeArtSecondaryFOPT);
            _shapeTertiaryOptions1 = context.ReadOptionalRecord<OfficeArtTertiaryFOPT>(RecType.OfficeArtTertiaryFOPT);
            _childAnchor = context.ReadOptionalRecord<OfficeArtChildAnchor>(RecType.OfficeArtChildAnchor);
            // Only checks that the records read so far have not passed the declared body length.
            Contract.Assert(context.BaseStream.Position - offset <= rhrecLen);
            _clientAnchor = context.ReadOptionalRecord<OfficeArtClientAnchorSheet>(RecType.OfficeArtClientAnchorSheet);
            _clientData = context.ReadOptionalRecord<OfficeArtClientData>(RecType.OfficeArtClientData);
            _clientTextbox = context.ReadOptionalRecord<OfficeArtClientTextbox>(RecType.OfficeArtClientTextbox);
            // The trailing secondary and tertiary slots are tried only when their leading slot
            // stayed empty. These checks depend on the reads above having run first.
            if (_shapeSecondaryOptions1 == null)
            {
                _shapeSecondaryOptions2 =
                    context.ReadOptionalRecord<OfficeArtSecondaryFOPT>(RecType.OfficeArtSecondaryFOPT);
            }
            if (_shapeTertiaryOptions1 == null)
            {
                _shapeTertiaryOptions2 =
                    context.ReadOptionalRecord<OfficeArtTertiaryFOPT>(RecType.OfficeArtTertiaryFOPT);
            }
        }

        /// <summary>
        /// Writes the children in the same order as ByteLength, which is what makes the final
        /// length check hold.
        /// </summary>
        protected override void WriteNoHeader(OfficeArtWriteContext context)
        {
            long offset = context.BaseStream.Position;

            Contract.Assert(_shapeProp != null);
            // The compatibility check runs again here, including for containers that were read
            // from a file or built by CreateFromPictureAnchor, which does not call it itself.
            _shapeProp.CheckCompatible(_clientAnchor, _clientTextbox, _shapePrimaryOptions);

            context.WriteOptionalChildren(_shapeGroup,
                                           _shapeProp,
                                           _deletedShape,
                                           _shapePrimaryOptions,
                                           _shapeSecondaryOptions1,
                                           _shapeTertiaryOptions1,
                                           _childAnchor,
                                           _clientAnchor,
                                           _clientData,
                                           _clientTextbox,
                                           _shapeSecondaryOptions2,
                                           _shapeTertiaryOptions2);

            // Bytes written must equal the header length. A child left out of ByteLength, or
            // written in addition to it, would break this.
            Contract.Assert(context.BaseStream.Position - offset == rhrecLen);
        }

        /// <summary>
        /// Returns null when the shape has no client anchor or no primary option table. A primary
        /// table without a Pib entry gives the bare anchor with no content.
        /// </summary>
        public override Anchor GetClientAnchorSheet(BiffReaderWorksheetContext context)
        {
            if(ClientAnchor == null)
                return null;
            var toreturn = ClientAnchor.ToAnchor(context.Worksheet);


            if (_shapePrimaryOptions != null)
            {
                // Pib is the blip index into the drawing group's blip store. GetBlip resolves it
                // and ToPicture turns the blip into a picture.
                var blipRef = _shapePrimaryOptions.GetOptionalIntegerProperty(OpId.Pib);
                if (blipRef != null)
                {
                    var drawGrp = context.WorkbookContext.DrawingGroup;
                    Contract.Assert(drawGrp != null);
                    var blip = drawGrp.ChildRecord.GetBlip(blipRef.Value).ToPicture();

                    // The name and description come straight from the primary table. The title is
                    // only found inside the metro blob, because GetPictureProperties stores it
                    // nowhere else.
                    var description = _shapePrimaryOptions.GetOptionalStringProperty(OpId.WzDescription);
                    var name = _shapePrimaryOptions.GetOptionalStringProperty(OpId.WzName);
                    string title = null;
                    if (_shapeTertiaryOptions1 != null)
                    {
                        // The stored metro blob value is cast to an OPC Package, which MetroBlob
                        // then wraps to reach the saved anchor.
                        var pkg = (Package)_shapeTertiaryOptions1.GetOptionalProperty(OpId.MetroBlob);
                        if (pkg != null)
                        {
                            var wrapper = new MetroBlob(pkg);
                            if (wrapper.AnchorWrapper != null)
                            {
                                // A title is taken only when the saved anchor's content is a
                                // Picture that has non-visual drawing properties.
                                var usedPicture = wrapper.AnchorWrapper.Item.Content as Picture;
                                if (usedPicture != null && usedPicture.PictureNonVisual != null &&
                                    usedPicture.PictureNonVisual.NonVisualDrawingProps != null)
                                {
                                    title = usedPicture.PictureNonVisual.NonVisualDrawingProps.Title;
                                }
                            }
                        }
                    }
                    // Each value overrides the blip's own value only when it was found, so missing
                    // entries leave the picture's values in place.
                    if (description != null)
                        blip.PictureNonVisual.NonVisualDrawingProps.Description = description;
                    if (name != null) 
                        blip.Name = name;
                    if (title != null)
                        blip.PictureNonVisual.NonVisualDrawingProps.Title = title;
                    toreturn.Content = XamlElement.FromPicture(blip, null);
                }
                return toreturn;
            }
            return null;
        }

        /// <summary>
        /// Builds a picture frame shape. The image is resolved through the workbook's picture
        /// context, and its blip id comes from the write context.
        /// </summary>
        public static OfficeArtSpContainer CreateFromPictureAnchor(Anchor anchor, uint spid, OfficeArtWriteContext context)
        {
            OfficeArtSpContainer toreturn = new OfficeArtSpContainer();
            toreturn._shapeProp = new OfficeArtFSP(spid);
            toreturn._shapeProp.FHaveAnchor = true;
            toreturn._shapeProp.ShapeType = MSOSPT.msosptPictureFrame;
            var usedPic = context.WorkbookContext.PictureContext.GetPicture(anchor.Content);

            toreturn._clientAnchor = OfficeArtClientAnchorSheet.FromAnchor(anchor);
            // The name, description and title come from the resolved picture, not from the anchor.
            // GetPictureProperties skips any of them that are null or empty.
            foreach (var property in GetPictureProperties(context.GetBlipId(usedPic.BlipFillProperties.Blip), usedPic.Name, usedPic.PictureNonVisual.NonVisualDrawingProps.Description, usedPic.PictureNonVisual.NonVisualDrawingProps.Title, anchor))
                toreturn.AddProperty(property);
            return toreturn;
        }

        /// <summary>
        /// Yields the picture-frame properties in a fixed order. Optional ones are skipped when
        /// their string is null or empty.
        /// </summary>
        private static IEnumerable<OfficeArtFOPTE> GetPictureProperties(Int32 blipId, string name, string description, string title, Anchor anchor)
        {
            yield return new OfficeArtFOPTE(OpId.ProtectionBooleanProperties, 
                                            ProtectionBooleanProperties.fLockAspectRatio |
                                            ProtectionBooleanProperties.fUsefLockAgainstGrouping |
                                            ProtectionBooleanProperties.fUsefLockAdjustHandles |
                                            ProtectionBooleanProperties.fUsefLockVertices |
                                            ProtectionBooleanProperties.fUsefLockCropping |
                                            ProtectionBooleanProperties.fUsefLockAgainstSelect |
                                            ProtectionBooleanProperties.fUsefLockPosition |
                                            ProtectionBooleanProperties.fUsefLockAspectRatio |
                                            ProtectionBooleanProperties.fUsefLockRotation);
            yield return new OfficeArtFOPTE(OpId.Pib, blipId);
            // A non-empty description is written twice, once as PibName and once as WzDescription.
            if (!string.IsNullOrEmpty(description))
                yield return new OfficeArtFOPTE(OpId.PibName, description);
            yield return new OfficeArtFOPTE(OpId.BlipBooleanProperties, BlipBooleanProperties.fUsefPictureBiLevel | BlipBooleanProperties.fUsefPictureGray);
            yield return new OfficeArtFOPTE(OpId.FillStyleBooleanProperties, FillStyleBooleanProperties.fUsefFilled);
            yield return new OfficeArtFOPTE(OpId.LineStyleBooleanProperties, LineStyleBooleanProperties.fArrowheadsOK | LineStyleBooleanProperties.fUsefLine | LineStyleBooleanProperties.fUsefArrowheadsOK);
            yield return new OfficeArtFOPTE(OpId.ShapeBooleanProperties, ShapeBooleanProperties.fPreferRelativeResize | ShapeBooleanProperties.fUsefLockShapeType | ShapeBooleanProperties.fUsefPreferRelativeResize);
            if (!string.IsNullOrEmpty(name))
                yield return new OfficeArtFOPTE(OpId.WzName, name);
            if (!string.IsNullOrEmpty(description))
                yield return new OfficeArtFOPTE(OpId.WzDescription, description);
            // The title has no property of its own. It is saved inside a metro blob, which is an
            // in-memory package holding the whole anchor, and it is read back from there by
            // GetClientAnchorSheet.
            if (!string.IsNullOrEmpty(title))
            {
                MemoryStream ms = new MemoryStream();
                Package pkg = Package.Open(ms, FileMode.Create, FileAccess.ReadWrite);
                AnchorWrapper wrapper = new AnchorWrapper(anchor);
                MetroBlob metro = new MetroBlob() { AnchorWrapper = wrapper };
                metro.WritePackage(pkg);
                // The package is closed before the buffer is copied, so its contents are complete
                // in the memory stream.
                pkg.Close();
                ms.Flush();
                var buffer = new byte[ms.Length];
                // The stream is rewound after writing, so the copy starts at byte 0 and covers the
                // whole package.
                ms.Position = 0;
                ms.Read(buffer, 0, buffer.Length);
                // AddProperty sends this entry to the tertiary table rather than the primary one.
                yield return new OfficeArtFOPTE(OpId.MetroBlob, buffer);
            }
            yield return new OfficeArtFOPTE(OpId.GroupShapeBooleanProperties, GroupShapeBooleanProperties.fUsefHidden);
        }
    }
}
