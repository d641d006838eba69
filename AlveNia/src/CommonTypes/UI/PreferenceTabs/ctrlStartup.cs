/*
 * Builds the startup preferences page, with three choices of startup workspace and a usage
 * statistics flag, and moves them to and from Preferences.Instance. Model2View checks the radio
 * button that matches the stored workspace type, and View2Model maps the checked button back to a
 * type.
 */
using System.Windows.Forms;

namespace AlveNia.CommonTypes.UI.PreferenceTabs
{
    /// <summary>
    /// Options > Startup: the workspace opened at start and the usage statistics.
    /// </summary>
    public class ctrlStartup : UserControl, IPreferencesTab
    {
        RadioButton rbDefault;
        RadioButton rbLastUsed;
        RadioButton rbEmpty;
        CheckBox chCollectStatistics;

        public ctrlStartup()
        {
            // Putting the three radio buttons in one group box makes them exclusive: checking one
            // unchecks the others in that box.
            GroupBox gbWorkspace = new GroupBox();
            gbWorkspace.Text = "Workspace at startup";
            gbWorkspace.SetBounds(8, 8, 300, 100);

            rbDefault = new RadioButton();
            rbDefault.Text = "Default workspace";
            rbDefault.SetBounds(12, 20, 280, 22);
            rbLastUsed = new RadioButton();
            rbLastUsed.Text = "Last used workspace";
            rbLastUsed.SetBounds(12, 44, 280, 22);
            rbEmpty = new RadioButton();
            rbEmpty.Text = "Empty workspace";
            rbEmpty.SetBounds(12, 68, 280, 22);
            gbWorkspace.Controls.AddRange(new Control[] { rbDefault, rbLastUsed, rbEmpty });

            chCollectStatistics = new CheckBox();
            chCollectStatistics.Text = "Send anonymous usage statistics";
            chCollectStatistics.SetBounds(8, 120, 300, 22);

            Controls.AddRange(new Control[] { gbWorkspace, chCollectStatistics });
        }

        public bool IsCorrectValues()
        {
            return true;
        }

        public void View2Model()
        {
            Preferences p = Preferences.Instance;
            // Empty is the fallback: it is saved when the third button is checked and also when no
            // button is.
            if (rbDefault.Checked)
                p.StartupWorkspace = Preferences.StartupWorkspaceType.Default;
            else if (rbLastUsed.Checked)
                p.StartupWorkspace = Preferences.StartupWorkspaceType.LastUsed;
            else
                p.StartupWorkspace = Preferences.StartupWorkspaceType.Empty;
            p.IsCollectStaticInformation = chCollectStatistics.Checked;
        }

        public void Model2View()
        {
            Preferences p = Preferences.Instance;
            // Each button is set from its own comparison, so exactly one is checked for the three
            // known types. Any other stored value leaves all three unchecked, and View2Model then
            // saves it as Empty.
            rbDefault.Checked = p.StartupWorkspace == Preferences.StartupWorkspaceType.Default;
            rbLastUsed.Checked = p.StartupWorkspace == Preferences.StartupWorkspaceType.LastUsed;
            rbEmpty.Checked = p.StartupWorkspace == Preferences.StartupWorkspaceType.Empty;
            chCollectStatistics.Checked = p.IsCollectStaticInformation;
        }

        public string StringID
        {
            get { return CommonDescr.Startup; }
        }
    }
}
