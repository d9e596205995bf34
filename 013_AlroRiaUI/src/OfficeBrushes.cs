using System;
using System.Windows;
using AlroRia.Core;
using AlroRia.UI;
namespace AlroRia.UI
{
/// <summary>
/// Provides office 2007 luna themed brushes for the usage.
/// </summary>
public static class OfficeBrushes
{
#region Constructors/Destructor
#endregion

#region Properties
        /// <summary>
        /// Gets a brush used to paint the Office 2007 Ribbon's border.
        /// </summary>
        public static ResourceKey RibbonBorderBrushKey
        {
            // The first access of any key, this one included, may add Office2007BlueSkin to the
            // application's merged dictionaries.
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.RibbonBorderBrush); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 ScrollBar's background.
        /// </summary>
        public static ResourceKey ScrollBarBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.ScrollBarBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Ribbon checkbox's background.
        /// </summary>
        public static ResourceKey RibbonCheckBoxBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.RibbonCheckBoxBackground); }
        }

        /// <summary>
        /// Gets  a brush used to paint the Office 2007 Ribbon checkbox's border.
        /// </summary>
        public static ResourceKey RibbonCheckBoxBorderBrushKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.RibbonCheckBoxBorderBrush); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Ribbon combobox's background.
        /// </summary>
        public static ResourceKey RibbonComboBoxBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.RibbonComboBoxBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Ribbon combobox's border.
        /// </summary>
        public static ResourceKey RibbonComboBoxBorderBrushKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.RibbonComboBoxBorderBrush); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Ribbon BackgroundKey.
        /// </summary>
        public static ResourceKey RibbonBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.RibbonBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 ScrollBar's RepeatButton's pressed background.
        /// </summary>
        public static ResourceKey ScrollBarVerticalRepeatButtonPressedBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.PressedBrushV); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 ScrollBar glyph.
        /// </summary>
        public static ResourceKey ScrollBarThumbGlyphBrushKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.ScrollBarThumbGlyphBrush); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 ScrollBar's Thumb's horizontal hover background.
        /// </summary>
        public static ResourceKey ScrollBarHorizontalThumbHoverBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.ScrollBarThumbHoverBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 ScrollBar's disabled foreground.
        /// </summary>
        public static ResourceKey ScrollBarDisabledForegroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.DisabledForegroundBrush); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 ScrollBar's Thumb's vertical hover background.
        /// </summary>
        public static ResourceKey ScrollBarVerticalThumbHoverBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.HoverBrushV); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 ScrollBar's Thumb's background.
        /// </summary>
        public static ResourceKey ScrollBarThumbBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.NormalBrushH); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 ScrollBar's Thumb's vertical background.
        /// </summary>
        public static ResourceKey ScrollBarVerticalThumbBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.NormalBrushV); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 ScrollBar RepeatButton's background.
        /// </summary>
        public static ResourceKey ScrollBarRepeatButtonBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.ScrollBarNormalRepeatButtonBrush); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 ScrollBar glyph.
        /// </summary>
        public static ResourceKey ScrollBarRepeatButtonGlyphBrushKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.GlyphBrush); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Gallery item selected background.
        /// </summary>
        public static ResourceKey GalleryItemSelectedBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.GalleryItemSelectedBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Ribbon ContentBackgroundKey.
        /// </summary>
        public static ResourceKey RibbonContentBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.RibbonContentBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Gallery Hover Background.
        /// </summary>
        public static ResourceKey GalleryHoverBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.GalleryHoverBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Gallery BackgroundKey.
        /// </summary>
        public static ResourceKey GalleryBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.GalleryBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 ResizeThumb's background.
        /// </summary>
        public static ResourceKey ResizeThumbBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.ResizeThumbBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Ribbon ResizeThumb's borderBrush.
        /// </summary>
        public static ResourceKey ResizeThumbBorderBrushKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.ResizeThumbBorderBrush); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Gallery item hover selected background.
        /// </summary>
        public static ResourceKey GalleryItemHoverSelectedBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.GalleryItemHoverSelectedBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Zoom tick bar foreground.
        /// </summary>
        public static ResourceKey ZoomTickBarForegroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.ZoomTickBarForeground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Tooltip's background.
        /// </summary>
        public static ResourceKey TooltipBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.TooltipBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 StatusBar's background.
        /// </summary>
        public static ResourceKey StatusBarBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.StatusBarBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 QuickAccessToolbar's border.
        /// </summary>
        public static ResourceKey QuickAccessToolbarBorderBrushKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.QuickAccessToolbarBorderBrush); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Zoom's background.
        /// </summary>
        public static ResourceKey ZoomBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.ZoomBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 ApplicationMenuButton's background.
        /// </summary>
        public static ResourceKey ApplicationMenuButtonBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.ApplicationMenuButtonBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 ApplicationMenuButton pressed background.
        /// </summary>
        public static ResourceKey ApplicationMenuButtonPressedBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.ApplicationMenuButtonPressedBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 ApplicationMenuButton's hover background.
        /// </summary>
        public static ResourceKey ApplicationMenuButtonHoverBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.ApplicationMenuButtonHoverBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Menu Hover Background.
        /// </summary>
        public static ResourceKey MenuHoverBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.MenuHoverBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Menu's hover border brush.
        /// </summary>
        public static ResourceKey MenuHoverBorderBrushKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.MenuHoverBorderBrush); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Menu hover Background.
        /// </summary>
        public static ResourceKey MenuHover2BackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.MenuHover2Background); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Menu's pressed background.
        /// </summary>
        public static ResourceKey MenuPressedBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.MenuPressedBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 MenuArrow's background.
        /// </summary>
        public static ResourceKey MenuArrowHoverBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.MenuArrowHoverBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 MenuArrow's hover background.
        /// </summary>
        public static ResourceKey MenuArrowHover2BackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.MenuArrowHover2Background); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 MenuArrow's pressed background.
        /// </summary>
        public static ResourceKey MenuArrowPressedBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.MenuArrowPressedBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Button's selected background.
        /// </summary>
        public static ResourceKey ButtonHoverSelectedBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.ButtonHoverSelectedBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Button's pressed background.
        /// </summary>
        public static ResourceKey ButtonPressedBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.ButtonPressedBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Ribbon control's text foreground.
        /// </summary>
        public static ResourceKey TextForegroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.TextForeground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Ribbon's button's hover background.
        /// </summary>
        public static ResourceKey ButtonHoverBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.ButtonHoverBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Ribbon's comboxbox's hover Border brush.
        /// </summary>
        public static ResourceKey ComboBoxHoverBorderBrushKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.ComboBoxHoverBorderBrush); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 ApplicationMenu OuterBorder's brush.
        /// </summary>
        public static ResourceKey ApplicationMenuOuterBorderBrushKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.ApplicationMenuOuterBorderBrush); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Ribbon GroupBorderBrushKey.
        /// </summary>
        public static ResourceKey GroupBorderBrushKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.GroupBorderBrush); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 ApplicationMenuFooterButtons' background.
        /// </summary>
        public static ResourceKey ApplicationMenuFooterButtonBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.ApplicationMenuFooterButtonBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 ApplicationMenu InnerBorder's brush.
        /// </summary>
        public static ResourceKey ApplicationMenuInnerBorderBrushKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.ApplicationMenuInnerBorderBrush); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Ribbon ApplicationMenuFooterButtonsPressed background.
        /// </summary>
        public static ResourceKey ApplicationMenuFooterButtonPressedBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.ApplicationMenuFooterButtonPressedBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Button's selected background.
        /// </summary>
        public static ResourceKey ButtonSelectedBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.ButtonSelectedBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Ribbon's comboxbox's ArrowHover Border brush.
        /// </summary>
        public static ResourceKey ComboBoxArrowHoverBorderBrushKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.ComboBoxArrowHoverBorderBrush); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Ribbon GroupContentBackgroundKey.
        /// </summary>
        public static ResourceKey GroupContentBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.GroupContentBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Ribbon GroupHeaderBackgroundKey.
        /// </summary>
        public static ResourceKey GroupHeaderBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.GroupHeaderBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Ribbon ComboBox hover background.
        /// </summary>
        public static ResourceKey ComboBoxHoverBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.ComboBoxHoverBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 ApplicationMenu Footer Background.
        /// </summary>
        public static ResourceKey ApplicationMenuFooterBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.ApplicationMenuFooterBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Ribbon Group Content Pressed Background.
        /// </summary>
        public static ResourceKey GroupContentPressedBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.GroupContentPressedBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Ribbon Group Header Pressed Background.
        /// </summary>
        public static ResourceKey GroupHeaderPressedBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.GroupHeaderPressedBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Ribbon MenuDownBackgroundKey.
        /// </summary>
        public static ResourceKey MenuDownBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.MenuDownBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007  Ribbon Contextual Tab Group's header background.
        /// </summary>
        public static ResourceKey TabItemHighlightedBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.HighlightedTabItemBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 ApplicationMenu's RightPaneBackgroundKey.
        /// </summary>
        public static ResourceKey ApplicationMenuRightPaneBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.ApplicationMenuRightPaneBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Ribbon Group Content Hover Background.
        /// </summary>
        public static ResourceKey GroupContentHoverBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.GroupContentHoverBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Ribbon Group Header Hover Background.
        /// </summary>
        public static ResourceKey GroupHeaderHoverBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.GroupHeaderHoverBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Ribbon ComboBox' ArrowHover background.
        /// </summary>
        public static ResourceKey ComboBoxArrowHoverBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.ComboBoxArrowHoverBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Ribbon ComboBox pressed background.
        /// </summary>
        public static ResourceKey ComboBoxPressedBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.ComboBoxPressedBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Ribbon Combobox's pressed Border brush.
        /// </summary>
        public static ResourceKey ComboBoxPressedBorderBrushKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.ComboBoxPressedBorderBrush); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Ribbon borderBrushKey.
        /// </summary>
        public static ResourceKey NormalBorderBrushKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.NormalBorderBrush); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Ribbon Tab Item Selected Background.
        /// </summary>
        public static ResourceKey TabItemSelectedBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.SelectedTabItemBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Zoom's NormalBackground.
        /// </summary>
        public static ResourceKey ZoomNormalBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.ZoomNormalBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Menu's hilightedHoverBackground.
        /// </summary>
        public static ResourceKey MenuHighlightedHoverBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.HighlightedMenuHoverBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 ScrollBar RepeatButton's pressed background.
        /// </summary>
        public static ResourceKey ScrollBarHorizontalRepeatButtonPressedBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.ButtonPressed2Background); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Zoom NormalBorderBrushKey.
        /// </summary>
        public static ResourceKey ZoomNormalBorderBrushKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.ZoomNormalBorderBrush); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Zoom DarkBackground.
        /// </summary>
        public static ResourceKey ZoomDarkBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.ZoomDarkBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 box background.
        /// </summary>
        public static ResourceKey BoxBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.BoxBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 box border.
        /// </summary>
        public static ResourceKey BoxBorderBrushKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.BoxBorderBrush); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Ribbon Tab Item's background.
        /// </summary>
        public static ResourceKey TabItemBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.TabItemBackground); }
        }

        /// <summary>
        /// Key for the application menu's pressed background; like every key here, its first use
        /// may install the default skin.
        /// </summary>
        public static ResourceKey ApplicationMenuPressedBackgroundKey 
        {
 	        get { return GetOfficeUIResourceKey(OfficeUIResourceId.ApplicationMenuPressedBackground); }
        }

        /// <summary>
        /// Gets a brush used to paint the Office 2007 Zoom Disabled Background.
        /// </summary>
        public static ResourceKey ZoomDisabledBackgroundKey
        {
            get { return GetOfficeUIResourceKey(OfficeUIResourceId.ZoomDisabledBackground); }
        }
#endregion

#region Methods
        /// <summary>
        /// Set before the skin check runs, so the check happens at most once even if it returns
        /// early or finds no application.
        /// </summary>
        private static bool initialized;
        /// <summary>
        /// Every key getter funnels through here, so the first key requested anywhere also decides
        /// whether a default skin gets installed. The key is built fresh on each call, and the skin
        /// check runs only once per process.
        /// </summary>
        private static ResourceKey GetOfficeUIResourceKey(OfficeUIResourceId id)
        {
            OfficeUIResourceKey resourceKey = new OfficeUIResourceKey(id);

            if (!initialized)
            {
                // Set before the lookup rather than after, so a later call never re-scans the
                // dictionaries. That holds even when no Application exists yet, so keys requested
                // before the Application is created never trigger a default skin later.
                initialized = true;

                Application current = Application.Current;

                // In designers or hosts without a WPF Application, Current is null; the key is
                // still returned but no skin is added.
                if (current != null)
                {
                    // Only the top level of merged dictionaries is scanned; a skin nested inside
                    // another merged dictionary is not detected, and the blue skin would be added
                    // alongside it.
                    var dictionaries = current.Resources.MergedDictionaries;
                    //ensure a skin is loaded, the default one being Office2007BlueSkin
                    foreach (var dic in dictionaries)
                    {
                        // Detection goes by the dictionary's runtime type carrying
                        // OfficeSkinAttribute (inherited attributes count), not by its contents.
                        Type type = dic.GetType();
                        //check the dictionary's style
                        object[] values = type.GetCustomAttributes(typeof(OfficeSkinAttribute), true); if(values.Length > 0) return resourceKey;
                    }
                    // Reached only when no merged dictionary is marked as a skin. Adding it last
                    // puts it at the highest lookup priority among merged dictionaries.
                    current.Resources.MergedDictionaries.Add(new Office2007BlueSkin());
                }    
            }

            // Always reached with a new key object on each call, whether or not a skin was added.
            return resourceKey;
        }
        #endregion
    }
}
