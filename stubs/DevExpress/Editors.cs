// Stand-in for DevExpress, written from this program's calls (KoujihiUchiwakeEdit).
// Editors: DevExpress.XtraEditors (+ .Controls, .Repository, .Mask, .DXErrorProvider) mapped onto plain
// WinForms controls: XtraForm = Form, TextEdit = TextBox, RadioGroup = panel of RadioButtons,
// LabelControl = Label, SimpleButton = Button, PictureEdit = PictureBox, GroupControl = GroupBox,
// PanelControl = Panel. XtraMessageBox goes through a public static Handler so tests can answer it.
// With Localizer.Active set, the message box's buttons and TextEdit's right-click menu take its texts.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Localization;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Form icon settings; applied straight to the Form.</summary>
    public class FormIconOptions
    {
        private readonly Form owner;

        internal FormIconOptions(Form owner)
        {
            this.owner = owner;
        }

        public Icon Icon
        {
            get { return owner.Icon; }
            set { if (value != null) owner.Icon = value; }
        }

        public bool ShowIcon
        {
            get { return owner.ShowIcon; }
            set { owner.ShowIcon = value; }
        }
    }

    public class XtraForm : Form
    {
        public XtraForm()
        {
            IconOptions = new FormIconOptions(this);
        }

        public FormIconOptions IconOptions { get; }

        /// <summary>Cosmetic (the designer sets Appearance.Options.UseFont).</summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    /// <summary>
    /// Message box. Tests set <see cref="Handler"/> to record the message and return an answer;
    /// when it is null, a box with the localizer's button texts is shown (the real MessageBox without one).
    /// </summary>
    public static class XtraMessageBox
    {
        public static Func<string, string, MessageBoxButtons, MessageBoxIcon, DialogResult> Handler;

        /// <summary>
        /// The real XtraMessageBox shows a DevExpress-styled dialog. This stub passes the call to
        /// Handler when one is set. Otherwise it uses the WinForms MessageBox, and only uses its
        /// own small form for OK, YesNo and YesNoCancel when a localizer is active.
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            var h = Handler;
            if (h != null) return h(text, caption, buttons, icon);
            var localizer = Localizer.Active;
            if (localizer == null || (buttons != MessageBoxButtons.OK && buttons != MessageBoxButtons.YesNo && buttons != MessageBoxButtons.YesNoCancel))
                return MessageBox.Show(text, caption, buttons, icon);
            using (var box = new MessageBoxForm(text, caption, buttons, icon, localizer)) return box.ShowDialog();
        }
    }

    /// <summary>The message box: icon, text and the buttons (OK; Yes, No[, Cancel] with the localizer's texts).</summary>
    internal class MessageBoxForm : Form
    {
        public MessageBoxForm(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, Localizer localizer)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ControlBox = buttons != MessageBoxButtons.YesNo;
            Icon image = icon == MessageBoxIcon.Error ? SystemIcons.Error : icon == MessageBoxIcon.Question ? SystemIcons.Question
                : icon == MessageBoxIcon.Warning ? SystemIcons.Warning : icon == MessageBoxIcon.Information ? SystemIcons.Information : null;
            int left = 12;
            if (image != null)
            {
                Controls.Add(new PictureBox { Image = image.ToBitmap(), Bounds = new Rectangle(12, 12, 32, 32) });
                left = 56;
            }
            var size = TextRenderer.MeasureText(text, Font, new Size(480, 0), TextFormatFlags.WordBreak);
            var label = new Label { Text = text, Bounds = new Rectangle(new Point(left, 18), size + new Size(4, 4)) };
            Controls.Add(label);

            var answers = new List<Button>();
            if (buttons == MessageBoxButtons.OK)
            {
                answers.Add(new Button { Text = "OK", DialogResult = DialogResult.OK });
            }
            else
            {
                answers.Add(new Button { Text = localizer.GetLocalizedString(StringId.MessageBoxYesButtonText), DialogResult = DialogResult.Yes });
                answers.Add(new Button { Text = localizer.GetLocalizedString(StringId.MessageBoxNoButtonText), DialogResult = DialogResult.No });
                if (buttons == MessageBoxButtons.YesNoCancel)
                    answers.Add(new Button { Text = localizer.GetLocalizedString(StringId.MessageBoxCancelButtonText), DialogResult = DialogResult.Cancel });
            }
            int top = Math.Max(label.Bottom, image != null ? 44 : 0) + 16, width = answers.Count * 96 - 8;
            ClientSize = new Size(Math.Max(label.Right + 12, width + 24), top + 26 + 12);
            for (int i = 0; i < answers.Count; i++)
            {
                answers[i].SetBounds(ClientSize.Width - 12 - width + i * 96, top, 88, 26);
                Controls.Add(answers[i]);
            }
            AcceptButton = answers[0];
            if (buttons != MessageBoxButtons.YesNo) CancelButton = answers[answers.Count - 1];
        }
    }

    /// <summary>Single-line text editor. EditValue mirrors Text; EditValueChanged follows TextChanged.</summary>
    public class TextEdit : TextBox
    {
        private RepositoryItemTextEdit properties;

        public event EventHandler EditValueChanged;

        /// <summary>With a localizer set, the right-click menu takes its texts (the TextBox's own menu otherwise).</summary>
        public TextEdit()
        {
            var localizer = Localizer.Active;
            if (localizer == null) return;
            ContextMenu = new ContextMenu();
            Action<StringId, Action> add = (id, action) => ContextMenu.MenuItems.Add(localizer.GetLocalizedString(id), (s, e) => action());
            add(StringId.DXMenuUndo, Undo);
            add(StringId.DXMenuCut, Cut);
            add(StringId.DXMenuCopy, Copy);
            add(StringId.DXMenuPaste, Paste);
            add(StringId.DXMenuDelete, () => SelectedText = string.Empty);
            add(StringId.DXMenuSelectAll, SelectAll);
        }

        public RepositoryItemTextEdit Properties
        {
            get
            {
                if (properties == null) properties = new RepositoryItemTextEdit();
                return properties;
            }
        }

        /// <summary>
        /// In DevExpress, EditValue keeps the object that was assigned, such as a decimal. Here it
        /// is always stored as a current-culture string, so assigning 12.5 reads back as the string
        /// "12.5" in an invariant-like culture.
        /// </summary>
        public object EditValue
        {
            get { return Text; }
            set { Text = Convert.ToString(value, CultureInfo.CurrentCulture) ?? string.Empty; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            var h = EditValueChanged;
            if (h != null) h(this, EventArgs.Empty);
        }

        /// <summary>Settings whose Mask filters typed characters (the grid's in-place editor uses the column's).</summary>
        internal virtual RepositoryItemTextEdit MaskSettings
        {
            get { return properties; }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            ApplyMask(e);
        }

        /// <summary>Numeric mask: only digits, sign, decimal point and control keys get through.</summary>
        internal void ApplyMask(KeyPressEventArgs e)
        {
            if (e.KeyChar == '\0')
            {
                e.Handled = true;
                return;
            }
            var settings = MaskSettings;
            if (e.Handled || settings == null || char.IsControl(e.KeyChar)) return;
            // A real numeric mask also formats the text and guides the caret. This stub only drops
            // characters other than digits, '-' and the decimal separator, so text such as "1-2"
            // can still be typed.
            if (settings.Mask.MaskType != MaskType.Numeric) return;
            var nf = CultureInfo.CurrentCulture.NumberFormat;
            bool allowed = char.IsDigit(e.KeyChar)
                || e.KeyChar == '-'
                || (settings.Mask.EditMask != null && settings.Mask.EditMask.Contains(".")
                    && nf.NumberDecimalSeparator.IndexOf(e.KeyChar) >= 0);
            if (!allowed) e.Handled = true;
        }
    }

    /// <summary>A column of radio buttons built from Properties.Items. SelectedIndex starts at -1.</summary>
    public class RadioGroup : Panel
    {
        private readonly RepositoryItemRadioGroup properties = new RepositoryItemRadioGroup();
        private readonly List<RadioButton> buttons = new List<RadioButton>();
        private int selectedIndex = -1;

        public event EventHandler SelectedIndexChanged;

        public RadioGroup()
        {
            properties.Items.Changed += (s, e) => RebuildButtons();
        }

        public RepositoryItemRadioGroup Properties
        {
            get { return properties; }
        }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (value < -1 || value >= properties.Items.Count) value = -1;
                if (value == selectedIndex) return;
                selectedIndex = value;
                for (int i = 0; i < buttons.Count; i++) buttons[i].Checked = i == selectedIndex;
                var h = SelectedIndexChanged;
                if (h != null) h(this, EventArgs.Empty);
            }
        }

        private void RebuildButtons()
        {
            foreach (var b in buttons)
            {
                Controls.Remove(b);
                b.Dispose();
            }
            buttons.Clear();
            for (int i = 0; i < properties.Items.Count; i++)
            {
                int index = i;
                var b = new RadioButton
                {
                    Text = properties.Items[i].Description,
                    AutoCheck = false,
                    Checked = i == selectedIndex,
                    TabStop = i == 0,
                };
                b.Click += (s, e) => SelectedIndex = index;
                buttons.Add(b);
                Controls.Add(b);
            }
            LayoutButtons();
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            LayoutButtons();
        }

        private void LayoutButtons()
        {
            if (buttons.Count == 0) return;
            int h = Math.Max(1, Math.Min(ClientSize.Height / buttons.Count, Font.Height + 10));
            for (int i = 0; i < buttons.Count; i++)
                buttons[i].SetBounds(2, i * h, Math.Max(1, ClientSize.Width - 4), h);
        }
    }

    public enum LabelAutoSizeMode { Default, None }

    /// <summary>A Label; Appearance.Font / ForeColor are applied.</summary>
    public class LabelControl : Label
    {
        private LabelAutoSizeMode autoSizeMode = LabelAutoSizeMode.Default;

        public LabelControl()
        {
            AutoSize = true;
            Appearance.Changed += (s, e) => ApplyAppearance(this, Appearance);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            set
            {
                autoSizeMode = value;
                AutoSize = value != LabelAutoSizeMode.None;
            }
        }

        internal static void ApplyAppearance(Control c, AppearanceObject a)
        {
            if (a.Font != null) c.Font = a.Font;
            if (!a.ForeColor.IsEmpty) c.ForeColor = a.ForeColor;
            if (!a.BackColor.IsEmpty) c.BackColor = a.BackColor;
        }
    }

    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            UseVisualStyleBackColor = true;
            Appearance.Changed += (s, e) => LabelControl.ApplyAppearance(this, Appearance);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    /// <summary>Shows EditValue (an Icon or an Image).</summary>
    public class PictureEdit : PictureBox
    {
        private readonly RepositoryItemPictureEdit properties = new RepositoryItemPictureEdit();
        private object editValue;

        public PictureEdit()
        {
            SizeMode = PictureBoxSizeMode.CenterImage;
        }

        public RepositoryItemPictureEdit Properties
        {
            get { return properties; }
        }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                editValue = value;
                var icon = value as Icon;
                if (icon != null)
                {
                    Image = icon.ToBitmap();
                }
                else
                {
                    Image = value as Image;
                }
                if (Image != null && (Image.Width > Width || Image.Height > Height))
                    SizeMode = PictureBoxSizeMode.Zoom;
            }
        }
    }

    /// <summary>Captioned container (Text is the caption).</summary>
    public class GroupControl : GroupBox, ISupportInitialize
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public bool UseDisabledStatePainter { get; set; }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    /// <summary>
    /// DevExpress's MaskType has more kinds, such as DateTime, RegEx and Simple. Only Numeric has
    /// any effect in this stub.
    /// </summary>
    public enum MaskType { None, Numeric }

    public class MaskProperties
    {
        public string EditMask { get; set; } = string.Empty;
        public MaskType MaskType { get; set; } = MaskType.None;
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// Editor settings shared by a control or a grid column. Click / Leave are raised by the editor
    /// using this item; subscribing the same handler twice keeps one subscription (the program
    /// re-subscribes every time an in-place editor opens).
    /// </summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        private EventHandler click;
        private EventHandler leave;

        public string Name { get; set; }
        public bool AutoHeight { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public event EventHandler Click
        {
            // An ordinary .NET event, like the one in DevExpress, runs a handler once for each
            // time it was added. This stub ignores a handler that is already in the list.
            add { if (!Contains(click, value)) click += value; }
            remove { click -= value; }
        }

        public event EventHandler Leave
        {
            add { if (!Contains(leave, value)) leave += value; }
            remove { leave -= value; }
        }

        internal void RaiseClick(object editor)
        {
            var h = click;
            if (h != null) h(editor, EventArgs.Empty);
        }

        internal void RaiseLeave(object editor)
        {
            var h = leave;
            if (h != null) h(editor, EventArgs.Empty);
        }

        private static bool Contains(Delegate list, Delegate d)
        {
            if (list == null || d == null) return false;
            foreach (var x in list.GetInvocationList())
                if (x.Equals(d)) return true;
            return false;
        }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public MaskProperties Mask { get; } = new MaskProperties();

        /// <summary>Raised by the mouse wheel in an in-place editor; nothing spins either way.</summary>
        public event SpinEventHandler Spin;

        internal void RaiseSpin(object editor)
        {
            var h = Spin;
            if (h != null) h(editor, new SpinEventArgs());
        }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
        public BorderStyles BorderStyle { get; set; }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public bool AllowFocused { get; set; }
        public bool ShowMenu { get; set; }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// DevExpress's BorderStyles has several more members. Here only NoBorder exists, and
    /// RadioGroup never reads the value.
    /// </summary>
    public enum BorderStyles { NoBorder }

    /// <summary>A radio button's caption (the value is not kept: nothing reads it).</summary>
    public class RadioGroupItem
    {
        /// <summary>
        /// DevExpress keeps this value as RadioGroupItem.Value and returns it through
        /// RadioGroup.EditValue. This stub drops it, so only SelectedIndex tells which item was
        /// chosen.
        /// </summary>
        public RadioGroupItem(object value, string description)
        {
            Description = description;
        }

        public string Description { get; private set; }
    }

    /// <summary>Raises Changed for each added item (the RadioGroup rebuilds its buttons).</summary>
    public class RadioGroupItemCollection : ItemCollection<RadioGroupItem>
    {
        internal event EventHandler Changed;

        protected override void InsertItem(int index, RadioGroupItem item)
        {
            base.InsertItem(index, item);
            var h = Changed;
            if (h != null) h(this, EventArgs.Empty);
        }
    }

    public class SpinEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }

    public delegate void SpinEventHandler(object sender, SpinEventArgs e);

    /// <summary>Raised before an edited value is written; a handler may change Value.</summary>
    public class BaseContainerValidateEditorEventArgs : EventArgs
    {
        /// <summary>
        /// DevExpress's arguments also have Valid and ErrorText, so a handler can reject the value
        /// and keep the editor open. This stub has neither, so a ValidatingEditor handler can only
        /// replace Value, and the editor still closes.
        /// </summary>
        public BaseContainerValidateEditorEventArgs(object value)
        {
            Value = value;
        }

        public object Value { get; set; }
    }

    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);

    public enum StringId
    {
        MessageBoxYesButtonText,
        MessageBoxNoButtonText,
        MessageBoxCancelButtonText,
        DXMenuUndo,
        DXMenuCut,
        DXMenuCopy,
        DXMenuPaste,
        DXMenuDelete,
        DXMenuSelectAll,
    }

    /// <summary>Editor strings: XtraMessageBox's button texts and TextEdit's right-click menu.</summary>
    public class Localizer : XtraLocalizer<StringId>
    {
        /// <summary>
        /// In DevExpress, Localizer.Active falls back to a built-in default localizer. Here it
        /// stays null until it is set, and the editors then keep the plain WinForms texts.
        /// </summary>
        public static Localizer Active { get; set; }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    /// <summary>Placeholder so that `using DevExpress.XtraEditors.DXErrorProvider;` resolves.</summary>
    public enum ErrorType { }
}
