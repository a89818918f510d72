/*
 * Loads the wizard's vnetdata into the nine text boxes when the dialog opens. On OK it checks the
 * prefixes first, then the masks, then the names, shows the first failure in lberror and keeps the
 * dialog open. Only when every check passes are the nine values written through _parent.vnetdata
 * and the change logged with the wizard's log, so a failed OK changes nothing.
 */
using System;
using System.Net;
using System.Windows.Forms;

namespace CamAzureDeployer
{
    /// <summary>
    /// Edits the wizard's vnet settings. OK keeps the values only when every address and mask
    /// parses; Cancel leaves the wizard's values as they were.
    /// </summary>
    public partial class VnetConfig : Form
    {
        private Wizard _parent;

        public VnetConfig(Wizard parent)
        {
            InitializeComponent();
            _parent = parent;
            vnetdata v = _parent.vnetdata;
            TBVnetName.Text = v.vnetname;
            TBVnetPrefix.Text = v.vnetprefix.ToString();
            TBVnetMask.Text = v.vnetmask.ToString();
            TBSubnet1Name.Text = v.subnet1Name;
            TBSubnet1Prefix.Text = v.subnet1prefix.ToString();
            TBSubnet1Mask.Text = v.subnet1mask.ToString();
            TBSubnet2Name.Text = v.subnet2Name;
            TBSubnet2Prefix.Text = v.subnet2prefix.ToString();
            TBSubnet2Mask.Text = v.subnet2mask.ToString();
        }

        private void btok_Click(object sender, EventArgs e)
        {
            IPAddress vnetprefix, subnet1prefix, subnet2prefix;
            int vnetmask, subnet1mask, subnet2mask;
            // IPAddress.TryParse also accepts IPv6 text and short IPv4 forms, so "10.1" passes as
            // 10.0.0.1. The || chain stops at the first bad field, and one message covers all
            // three.
            if (!IPAddress.TryParse(TBVnetPrefix.Text, out vnetprefix) || !IPAddress.TryParse(TBSubnet1Prefix.Text, out subnet1prefix) || !IPAddress.TryParse(TBSubnet2Prefix.Text, out subnet2prefix))
            {
                lberror.Text = "The address prefixes must be valid IP addresses, for example 10.0.0.0";
                return;
            }
            if (!Mask(TBVnetMask.Text, out vnetmask) || !Mask(TBSubnet1Mask.Text, out subnet1mask) || !Mask(TBSubnet2Mask.Text, out subnet2mask))
            {
                lberror.Text = "The masks must be numbers between 0 and 32";
                return;
            }
            if (string.IsNullOrWhiteSpace(TBVnetName.Text) || string.IsNullOrWhiteSpace(TBSubnet1Name.Text) || string.IsNullOrWhiteSpace(TBSubnet2Name.Text))
            {
                lberror.Text = "The vnet and subnet names can not be empty";
                return;
            }
            // Writing starts only after every check has passed, so the fields are never left half
            // updated.
            vnetdata v = _parent.vnetdata;
            v.vnetname = TBVnetName.Text;
            v.vnetprefix = vnetprefix;
            v.vnetmask = vnetmask;
            v.subnet1Name = TBSubnet1Name.Text;
            v.subnet1prefix = subnet1prefix;
            v.subnet1mask = subnet1mask;
            v.subnet2Name = TBSubnet2Name.Text;
            v.subnet2prefix = subnet2prefix;
            v.subnet2mask = subnet2mask;
            _parent.log.Info("Vnet configuration changed -> " + v.vnetprefixs + " " + v.subnet1prefixs + " " + v.subnet2prefixs);
            // DialogResult OK tells a ShowDialog caller that the values changed, while Cancel
            // returns without writing anything.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Accepts 0 to 32 inclusive, so "24" gives true while "33", "-1" or "24 bits" give false.
        /// </summary>
        private static bool Mask(string text, out int mask)
        {
            return int.TryParse(text, out mask) && mask >= 0 && mask <= 32;
        }

        private void btcancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
