// Stand-in for the WPF Toolkit's DatePicker (assembly WPFToolkit), which no registry here serves.
// WPF has carried the same control since .NET 4, so this hands all the work on to it.
namespace Microsoft.Windows.Controls
{
    /// <summary>The toolkit's date picker: WPF's own DatePicker under the toolkit's name.</summary>
    public class DatePicker : System.Windows.Controls.DatePicker
    {
    }
}
