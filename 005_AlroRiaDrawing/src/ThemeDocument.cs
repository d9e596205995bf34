/*
 * Reads and writes a theme package by following relationships. Reading goes from the package's
 * officeDocument relationships to each theme manager part, then from that manager's theme
 * relationships to the theme parts, and parses each part as a Theme into the Themes list. Writing
 * creates an empty themeManager part, relates the package to it, and then writes one numbered
 * theme part per list entry, each related from the manager. The themes list is the only instance
 * state, and ReadPackage clears it first, so a read replaces the list rather than appending to it.
 */
using System;
using System.Collections.Generic;
using System.IO.Packaging;
using System.Xml;
using AlroRia.Core.Serialization;
using AlroRia.Drawing.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// A theme package, as a .thmx file or the body of a workbook's theme record: the package's
    /// document is a theme manager that relates to the theme parts.
    /// </summary>
    public class ThemeDocument
    {
        const string OfficeDocumentRelationshipType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument";
        const string ThemeRelationshipType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/theme";
        const string ThemeManagerContentType = "application/vnd.openxmlformats-officedocument.themeManager+xml";
        const string ThemeContentType = "application/vnd.openxmlformats-officedocument.theme+xml";

        private readonly List<Theme> themes = new List<Theme>();

        public List<Theme> Themes
        {
            get { return themes; }
        }

        /// <summary>
        /// Reads the themes the theme manager relates to, in the order of its relationships.
        /// </summary>
        public void ReadPackage(Package package)
        {
            Themes.Clear();
            foreach (var document in package.GetRelationshipsByType(OfficeDocumentRelationshipType))
            {
                // Package relationships have no source part, so the target resolves against the
                // root "/". A relative target "theme/theme/themeManager.xml" gives
                // "/theme/theme/themeManager.xml".
                var manager = package.GetPart(PackUriHelper.ResolvePartUri(new Uri("/", UriKind.Relative), document.TargetUri));
                foreach (var relationship in manager.GetRelationshipsByType(ThemeRelationshipType))
                {
                    // Theme targets are relative to the manager part, so they resolve against its
                    // URI. "theme1.xml" from "/theme/theme/themeManager.xml" gives
                    // "/theme/theme/theme1.xml".
                    var part = package.GetPart(PackUriHelper.ResolvePartUri(manager.Uri, relationship.TargetUri));
                    using (var stream = part.GetStream())
                    using (var reader = XmlReader.Create(stream))
                        Themes.Add(new ReadContext(reader, part, DrawingConstants.DrawingNamespaceUri).ReadElement<Theme>());
                }
            }
        }

        /// <summary>
        /// Writes a theme manager and the themes as theme1.xml, theme2.xml ... beside it.
        /// </summary>
        public void WritePackage(Package package)
        {
            // Package.CreatePart throws when a part with this URI already exists, so the package
            // must not already hold a theme manager.
            var manager = package.CreatePart(new Uri("/theme/theme/themeManager.xml", UriKind.Relative), ThemeManagerContentType);
            using (var stream = manager.GetStream())
            using (var writer = XmlWriter.Create(stream))
            using (var context = new WriteContext(writer, DrawingConstants.DrawingNamespace, manager))
            using (context.Write("themeManager")) { }
            package.CreateRelationship(manager.Uri, TargetMode.Internal, OfficeDocumentRelationshipType);
            for (int i = 0; i < Themes.Count; i++)
            {
                // Part numbers start at 1: Themes[0] is written as theme1.xml and Themes[2] as
                // theme3.xml.
                var part = package.CreatePart(new Uri("/theme/theme/theme" + (i + 1) + ".xml", UriKind.Relative), ThemeContentType);
                using (var stream = part.GetStream())
                using (var writer = XmlWriter.Create(stream))
                using (var context = new WriteContext(writer, DrawingConstants.DrawingNamespace, part))
                    context.WriteElement(Themes[i]);
                // The target is stored relative to the manager, such as "theme1.xml", which is the
                // form ReadPackage resolves back against the manager's URI.
                manager.CreateRelationship(PackUriHelper.GetRelativeUri(manager.Uri, part.Uri), TargetMode.Internal, ThemeRelationshipType);
            }
        }
    }
}
