/*
 * Provides a spin control over a double range. A templated text box shows Value through Format,
 * and two repeat buttons or the Up and Down keys step Value by SmallChange within Minimum and
 * Maximum. OnApplyTemplate must run before any text handling, because it finds the parts and binds
 * the text box; the handlers then work through the stored part references. Typed text is applied
 * only when the text box loses focus. The typed string is compared with the freshly rebound
 * formatted text, parsed after the format's literal characters are stripped, and the binding is
 * then restored so the result is shown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using AlroRia.UI.Internals;

namespace AlroRia.UI {
    [TemplatePart(Type = typeof(RepeatButton), Name = "Increase_Part")]
    [TemplatePart(Type = typeof(TextBox), Name = "TextBox_Part")]
    [TemplatePart(Type = typeof(RepeatButton), Name = "Decrease_Part")]
    public class NumericUpDown : RangeBase{
        /// <summary>
        /// Composite-format string with a single placeholder, passed together with Value to the
        /// formatting converter; it defaults to "{0}", which shows the plain value.
        /// </summary>
        public static readonly DependencyProperty FormatProperty;
        private const string DecreasePart = "Decrease_Part";
        private const string IncreasePart = "Increase_Part";
        private const string TextBoxPart = "TextBox_Part";
        private RepeatButton _decreaseButton;
        private RepeatButton _increaseButton;
        private TextBox _textBox;

        static NumericUpDown()
        {
            FormatProperty = DependencyProperty.Register("Format", typeof(string), typeof(NumericUpDown), new UIPropertyMetadata("{0}"));
            // Makes the control look up its default style by its own type, so a theme style keyed
            // on NumericUpDown supplies the template with the three named parts.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NumericUpDown), new FrameworkPropertyMetadata(typeof(NumericUpDown)));
        }
         private void increase()
        {
            // Clamps at Maximum: with Value 9.5, SmallChange 1 and Maximum 10, newValue is 10. At
            // 10 itself nothing changes and the text is not reselected.
            var newValue = Math.Min(Value + SmallChange, Maximum);
            if (Value != newValue)
            {
                Value = newValue;
                selectAllText();
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The template must supply TextBox_Part, since the handlers below are attached without
            // a null check; missing buttons are tolerated because their setters skip null.
            _textBox = (TextBox)GetTemplateChild(TextBoxPart);
            // PreviewKeyDown lets onKeyDown see the arrow, Enter and Escape keys before the text
            // box itself handles them.
            _textBox.PreviewKeyDown += onKeyDown;
            _textBox.LostFocus += textBox_LostFocus;
            // Binds the text to Value and Format before any key or focus handler can run.
            connect();
            // Assigning through the properties moves the Click handler, so when a template is
            // reapplied the old buttons are detached.
            increaseButton = (RepeatButton)GetTemplateChild(IncreasePart);
            decreaseButton = (RepeatButton)GetTemplateChild(DecreasePart);
        }

        private void decreaseButton_Click(object sender, RoutedEventArgs e)
        {
            decrease();
        }

        private void increaseButton_Click(object sender, RoutedEventArgs e)
        {
            increase();
        }

        /// <summary>
        /// Gets/Sets the format of the text
        /// this format will be applied to the value
        /// there should be {0} format.  
        /// </summary>
        public string Format
        {
            // The getter casts the stored object to String; onTextChanged expects the result to
            // contain both '{' and '}'.
            get { return (String)GetValue(FormatProperty); }
            set { SetValue(FormatProperty, value); }
        }
        private RepeatButton increaseButton
        {
            get { return _increaseButton; }
            // Keeps exactly one Click subscription on the current button: it unhooks the old
            // button, hooks the new one, and accepts null for either.
            set
            {
                if (_increaseButton != null)
                    _increaseButton.Click -= increaseButton_Click;
                _increaseButton = value;
                if (_increaseButton != null)
                    _increaseButton.Click += increaseButton_Click;
            }
        }

        private RepeatButton decreaseButton
        {
            get { return _decreaseButton; }
            set
            {
                if (_decreaseButton != null)
                    _decreaseButton.Click -= decreaseButton_Click;
                _decreaseButton = value;
                if (_decreaseButton != null)
                    _decreaseButton.Click += decreaseButton_Click;
            }
        }

        /// <summary>
        /// If user changed the value of the text then call onTextChanged
        /// to update the value
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Rebinds first; only text that differs from the formatted value is parsed, then the
            // text is rebound to show the formatted result, or the old value if parsing failed.
            string text = _textBox.Text;
            connect();
            // Taking the snapshot before rebinding is what makes this comparison work, because
            // SetBinding replaces the typed text with the formatted value.
            if (text != _textBox.Text)
            {
                onTextChanged(text);
                connect();
            }
        }

        /// <summary>
        /// Parse the new text, update the value (double), 
        /// Note there should be some allowed characters 
        ///  such as '%', '°', '.', ','
        /// </summary>
        /// <param name="s"></param>
        private void onTextChanged(string s)
        {
            // Splits Format around its first '{' and first '}' into left literal, placeholder and
            // right literal; for example "Zoom {0:0}x" gives left "Zoom ", middle "{0:0}" and
            // right "x".
            string format = this.Format;
            int indexL = format.IndexOf('{');
            int indexR = format.IndexOf('}');
            string left = "";
            // The check is indexL > 0 so that a leading placeholder leaves left empty.
            if (indexL > 0) left = format.Substring(0, indexL);
            string right = "";
            if (indexR < format.Length) right = format.Substring(indexR + 1, format.Length -indexR-1);
            string middle = format.Substring(indexL, indexR - indexL + 1);
            double factor = 1;
            // A '%' inside the placeholder, as in "{0:0%}", makes .NET formatting show the value
            // multiplied by 100, so parsed text is scaled back: typed 25 becomes 0.25.
            if (middle.Contains("%")) factor = 0.01;
            format = left + right;
            // Every character found in the literals is removed wherever it appears in the input,
            // not only at the ends: with Format "{0} cm", the input "12 cm" becomes "12".
            foreach (char c in format)
            {
             s=s.Replace(c.ToString(), "");
            }
            double val;
            // Text that still fails to parse is ignored and Value stays as it was; a parsed value
            // is assigned directly, leaving range coercion to RangeBase.
            if (double.TryParse(s, out val))
            {
               Value = val * factor;
            }
        }

        /// <summary>
        /// Connect the text to the right format 
        /// </summary>
        private void connect()
        {
            // The caret position is saved because SetBinding resets the text, which would
            // otherwise move the caret.
            int pos = _textBox.CaretIndex;
            {
                // OneWay means the text box never writes back; edits reach Value only through
                // onTextChanged.
                var multiBinding = new MultiBinding
                {
                    Mode = BindingMode.OneWay,
                    Converter = new AlroRia.UI.Internals.FormattingConverter()
                };
                // TemplatedParent resolves to this control because the text box lives in its
                // template.
                multiBinding.Bindings.Add(new Binding
                {
                    Path = new PropertyPath("Value"),
                    RelativeSource = new RelativeSource(RelativeSourceMode.TemplatedParent)
                });
                multiBinding.Bindings.Add(new Binding
                {
                    Path = new PropertyPath("Format"),
                    RelativeSource = new RelativeSource(RelativeSourceMode.TemplatedParent)
                });
                _textBox.SetBinding(TextBox.TextProperty, multiBinding);
            }
            _textBox.CaretIndex = pos;
        }

        private void onKeyDown(object sender, KeyEventArgs e)
        {
            // Up and Down step the value but leave the key unhandled. Escape rebinds to throw away
            // the typed text before leaving, while Enter simply leaves, so that LostFocus commits
            // the edit.
            switch (e.Key)
            {
                case Key.Up:
                    increase();
                    break;

                case Key.Down:
                    decrease();
                    break;

                case Key.Escape:
                    connect();
                    // Moving focus away raises LostFocus, which runs the commit logic in
                    // textBox_LostFocus.
                    _textBox.MoveFocus(
                        new TraversalRequest(FocusNavigationDirection.Next));
                    e.Handled = true;
                    break;

                case Key.Enter:
                    _textBox.MoveFocus(
                        new TraversalRequest(FocusNavigationDirection.Next));
                    e.Handled = true;
                    break;

                case Key.Right:
                    break;

                default:
                    break;
            }
        }

        private void selectAllText()
        {
            _textBox.SelectAll();
        }
        private void decrease()
        {
            // Mirror of increase, clamping at Minimum instead of Maximum.
            var newValue = Math.Max(Value - SmallChange, Minimum);
            if (Value != newValue)
            {
                Value = newValue;
                selectAllText();
            }
        }

    }

}
