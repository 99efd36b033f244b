// Stand-in for DevExpress, written from this program's calls (DevExpress.UserSkins AppSkin + KoujihiUchiwakeEdit).
// Misc: DevExpress.Utils (+ .Localization, .Menu, .Drawing), DevExpress.Skins, DevExpress.LookAndFeel,
// DevExpress.Data. Cosmetic (it only has to compile and not throw) but for XtraLocalizer, AppearanceObject.Changed and
// ItemCollection<T>, the base of the collections that hand each added item to its owner.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;

namespace DevExpress.Utils
{
    /// <summary>
    /// Only False here; DevExpress also defines True and Default.
    /// </summary>
    public enum DefaultBoolean { False }

    public enum HorzAlignment { Default, Near, Center, Far }

    public enum FormatType { None, Numeric }

    public enum EditorShowMode { Click }

    /// <summary>A Collection with the AddRange the designer calls; subclasses override InsertItem to wire items to their owner.</summary>
    public class ItemCollection<T> : Collection<T>
    {
        public void AddRange(T[] items)
        {
            foreach (var item in items) Add(item);
        }
    }

    /// <summary>Display format of a grid column (FormatType.Numeric + FormatString is applied).</summary>
    public class FormatInfo
    {
        public string FormatString { get; set; } = string.Empty;
        public FormatType FormatType { get; set; } = FormatType.None;
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; } = HorzAlignment.Default;
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    /// <summary>Colours, font and text options. Controls that honour it listen to Changed.</summary>
    public class AppearanceObject
    {
        private Font font;
        private Color foreColor = Color.Empty;
        private Color backColor = Color.Empty;

        internal event EventHandler Changed;

        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();

        public Font Font
        {
            get { return font; }
            set { font = value; OnChanged(); }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; OnChanged(); }
        }

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; OnChanged(); }
        }

        private void OnChanged()
        {
            var h = Changed;
            if (h != null) h(this, EventArgs.Empty);
        }
    }
}

namespace DevExpress.Utils.Localization
{
    /// <summary>Base of the localizers; returns the identifier's name unless overridden.</summary>
    public class XtraLocalizer<T> where T : struct
    {
        public virtual string GetLocalizedString(T id)
        {
            return id.ToString();
        }
    }
}

namespace DevExpress.Utils.Menu
{
    /// <summary>Placeholder so that `using DevExpress.Utils.Menu;` resolves (nothing in the program uses it).</summary>
    public class DXMenuItem { }
}

namespace DevExpress.Utils.Drawing
{
    /// <summary>What CustomDrawRowIndicator hands out as e.Info: text shown in the row header.</summary>
    public class RowIndicatorInfo
    {
        public bool IsRowIndicator { get; } = true;
        public string DisplayText { get; set; } = string.Empty;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }
}

namespace DevExpress.Skins
{
    /// <summary>Skins are not drawn; registration is accepted and ignored.</summary>
    public class SkinManager
    {
        private static readonly SkinManager defaultManager = new SkinManager();

        public static SkinManager Default
        {
            get { return defaultManager; }
        }

        /// <summary>
        /// Does nothing in this stub; DevExpress turns on skinned form title bars.
        /// </summary>
        public static void EnableFormSkins() { }

        /// <summary>
        /// Ignores the assembly, unlike DevExpress, which registers the skins it contains.
        /// </summary>
        public void RegisterAssembly(Assembly assembly) { }
    }
}

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public string SkinName { get; set; }

        public void SetSkinStyle(string skinName)
        {
            SkinName = skinName;
        }
    }

    public class DefaultLookAndFeel : Component
    {
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }
}

namespace DevExpress.Data
{
    public enum UnboundColumnType { Decimal }
}
