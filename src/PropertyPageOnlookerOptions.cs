using System.Windows.Forms;

namespace Onlooker
{
    /// <summary>
    /// The add-in's page in the mail program's Options dialog. Edits stay in My.Settings in memory;
    /// the add-in saves them when it is unloaded.
    /// </summary>
    public class PropertyPageOnlookerOptions : UserControl
    {
        public PropertyPageOnlookerOptions()
        {
            Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = My.MySettingsProperty.Settings });
        }
    }
}
