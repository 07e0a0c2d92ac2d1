// Stand-in for HandyControl, which NuGet does not serve here: the controls Admin-v2 uses,
// built on WPF's own, under HandyControl's XML namespace and class names.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("https://handyorg.github.io/handycontrol", "HandyControl.Controls")]

namespace HandyControl.Controls
{
    public class ComboBox : System.Windows.Controls.ComboBox
    {
    }

    public class TextBox : System.Windows.Controls.TextBox
    {
    }

    /// <summary>WPF's PasswordBox is sealed, so this one hosts it.</summary>
    public class PasswordBox : ContentControl
    {
        readonly System.Windows.Controls.PasswordBox box = new System.Windows.Controls.PasswordBox();

        public PasswordBox()
        {
            Content = box;
        }

        public string Password
        {
            get { return box.Password; }
            set { box.Password = value; }
        }
    }

    /// <summary>A list in which any number of items can be selected.</summary>
    public class CheckComboBox : ListBox
    {
        public CheckComboBox()
        {
            SelectionMode = SelectionMode.Multiple;
        }
    }

    /// <summary>A date and time, typed as text.</summary>
    public class DateTimePicker : System.Windows.Controls.TextBox
    {
    }

    /// <summary>A number, typed as text.</summary>
    public class NumericUpDown : System.Windows.Controls.TextBox
    {
        public double Value
        {
            get { return double.TryParse(Text, out double value) ? value : 0; }
            set { Text = value.ToString(); }
        }
    }

    public class WaveProgressBar : ProgressBar
    {
    }

    /// <summary>A field's title, shown as its tooltip.</summary>
    public static class TitleElement
    {
        public static readonly DependencyProperty TitleProperty = DependencyProperty.RegisterAttached(
            "Title", typeof(string), typeof(TitleElement),
            new PropertyMetadata(null, (d, e) => ((FrameworkElement)d).ToolTip = e.NewValue));

        public static void SetTitle(DependencyObject element, string value)
        {
            element.SetValue(TitleProperty, value);
        }

        public static string GetTitle(DependencyObject element)
        {
            return (string)element.GetValue(TitleProperty);
        }
    }
}
