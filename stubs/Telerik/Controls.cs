// Stands in for Telerik UI for WPF's controls, which no registry here serves.
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]

namespace Telerik.Windows.Controls {
    /// <summary>
    /// Empty body: this stub adds none of Telerik's control features.
    /// </summary>
    public class RadListBox : ListBox {
    }

    public class RadButton : Button {
    }
}
