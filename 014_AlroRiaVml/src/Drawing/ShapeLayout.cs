/*
 * Serializes the Office-namespace shapelayout element. It carries a required ext attribute and up
 * to three children: an id map, rules and a regroup table. ReadXml dispatches on each child's
 * local name, and WriteXml writes the children back in the order idmap, regrouptable, rules.
 */
using System;
using AlroRia.Core.Serialization;
using AlroRia.Vml.Serialization;

namespace AlroRia.Vml.Drawing
{
    public class ShapeLayout:IOfficeXmlSerializable 
    {
        internal const string xmlName = "shapelayout";
        /// <summary>
        /// Not nullable, because ext is read with GetEnum and written with SetEnum; it is treated
        /// as required here, unlike in the other elements.
        /// </summary>
        Ext _ext;

        /// <summary>
        /// 获取或设置扩展方式
        /// </summary>
        public Ext Ext
        {
            get { return _ext; }
            set { _ext = value; }
        }

        /// <summary>
        /// Exposed through a public property, while the regroup table and rules fields below stay
        /// private.
        /// </summary>
        IdMap _idMap;

        /// <summary>
        /// 获取或设置使用此元素以将绘图数据的逻辑集合映射到形状。
        /// </summary>
        public IdMap IdMap
        {
            get { return _idMap; }
            set { _idMap = value; }
        }

        RegroupTable _RegroupTable;
        Rules rules;

        void IOfficeXmlSerializable.ReadXml(ReadContext context)
        {
            using (var _r = context.Read(VmlConstants.OfficeNamespace + xmlName))
            {
                this.Ext = _r.GetEnum<Ext>(VmlConstants.VmlNamespace + "ext");
                // The loop ends when ReaderLocalName is null, and any child name not listed throws
                // NotImplementedException.
                while (_r.ReaderLocalName != null)
                {
                    switch (_r.ReaderLocalName)
                    {
                        case "idmap":
                            // Each branch reads the optional element by the name just matched, so
                            // a repeated child of the same name overwrites the earlier one.
                            this.IdMap = _r.ReadOptionalElement<IdMap>("idmap");
                            break;
                        case "rules":
                            this.rules = _r.ReadOptionalElement<Rules>("rules");
                            break;
                        case "regrouptable":
                            _RegroupTable = _r.ReadOptionalElement<RegroupTable>("regrouptable"); 
                            break;
                        default:
                            throw new NotImplementedException(_r.ReaderLocalName);
                    }
                }


            }
        }

        void IOfficeXmlSerializable.WriteXml(WriteContext context)
        {
            using (var _w = context.Write(VmlConstants.OfficeNamespace + xmlName))
            {
                _w.SetEnum<Ext>(VmlConstants.VmlNamespace + "ext", this.Ext);
                _w.WriteOptionalElement(this.IdMap); 
                // The regroup table is written before rules, the reverse of their case order in
                // ReadXml.
                _w.WriteOptionalElement(this._RegroupTable);
                _w.WriteOptionalElement(rules);

            }
        }
    }
}
