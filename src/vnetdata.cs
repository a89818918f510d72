using System.Net;

namespace CamAzureDeployer
{
    public class vnetdata
    {
        public vnetdata()
        {
            vnetname = "VNet1";
            vnetprefix = System.Net.IPAddress.Parse("10.0.0.0");
            vnetmask = 16;
            subnet1Name = "Subnet1";
            subnet1mask = 24;
            subnet1prefix = System.Net.IPAddress.Parse("10.0.0.0");
            subnet2Name = "Subnet2";
            subnet2mask = 24;
            subnet2prefix = System.Net.IPAddress.Parse("10.0.1.0");
        }
        public string vnetname { get; set; }
        public int vnetmask { get; set; }
        public IPAddress vnetprefix { get; set; }
        /// <summary>
        /// Built from the current prefix and mask on each read, so setting either one changes it;
        /// nothing checks that the prefix fits the mask.
        /// </summary>
        public string vnetprefixs { get { return vnetprefix.ToString() + "/" + vnetmask.ToString(); } }
        public string subnet1Name { get; set; }
        public int subnet1mask { get; set; }
        public IPAddress subnet1prefix { get; set; }
        public string subnet1prefixs { get { return subnet1prefix.ToString() + "/" + subnet1mask.ToString(); } }
        public string subnet2Name { get; set; }
        public int subnet2mask { get; set; }
        public IPAddress subnet2prefix { get; set; }
        public string subnet2prefixs { get { return subnet2prefix.ToString() + "/" + subnet2mask.ToString(); } }
    }
}
