namespace ExpressApproval.Web.Resources {

    /// <summary>Strongly typed access to the strings in ExpressPO.resx.</summary>
    public class ExpressPO {

        private static global::System.Resources.ResourceManager resourceMan;

        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null) {
                    resourceMan = new global::System.Resources.ResourceManager("ExpressApproval.Web.Resources.ExpressPO", typeof(ExpressPO).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture { get; set; }

        public static string PurchaseOrder0 {
            get { return ResourceManager.GetString("PurchaseOrder0", Culture); }
        }

        public static string PleaseSelectAtLeastOneReleaseCodeBeforeApproving {
            get { return ResourceManager.GetString("PleaseSelectAtLeastOneReleaseCodeBeforeApproving", Culture); }
        }

        public static string POApprove_btnApprove_Click_The_purchase_order_has_successfully_been_approved {
            get { return ResourceManager.GetString("POApprove_btnApprove_Click_The_purchase_order_has_successfully_been_approved", Culture); }
        }

        public static string POApprove_btnReject_Click_The_purchase_order_has_successfully_been_rejected {
            get { return ResourceManager.GetString("POApprove_btnReject_Click_The_purchase_order_has_successfully_been_rejected", Culture); }
        }
    }
}
