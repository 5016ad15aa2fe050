// Replacement of the AjaxControlToolkit (not available here) with only the members the site uses:
// ModalPopupExtender (TargetControlID, PopupControlID, CancelControlID, Show) and
// CollapsiblePanelExtender (TargetControlID, ExpandControlID, CollapseControlID, Collapsed), both on
// an ExtenderControlBase whose ResolveControlID event (ResolveControlEventArgs) is raised to find
// the controls it names, before the naming container and the page are searched. An extender renders
// nothing: it sets the display style of its panel on the server and adds a few lines of plain script
// that show and hide the panel on clicks.
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    public class ResolveControlEventArgs : EventArgs
    {
        public ResolveControlEventArgs(string controlId)
        {
            ControlID = controlId;
        }

        public string ControlID { get; private set; }
        public Control Control { get; set; }
    }

    public delegate void ResolveControlEventHandler(object sender, ResolveControlEventArgs e);

    /// <summary>An extender renders nothing itself; it acts on the controls it names.</summary>
    public abstract class ExtenderControlBase : Control
    {
        public string TargetControlID { get; set; }

        /// <summary>Raised to find each named control; what it leaves unfound is looked up beside the extender, then on the page.</summary>
        public event ResolveControlEventHandler ResolveControlID;

        protected Control FindTarget(string id)
        {
            if (string.IsNullOrEmpty(id))
                return null;
            var e = new ResolveControlEventArgs(id);
            if (ResolveControlID != null)
                ResolveControlID(this, e);
            return e.Control ?? NamingContainer.FindControl(id) ?? Page.FindControl(id);
        }

        protected static void SetDisplay(Control c, bool shown)
        {
            var style = c is WebControl ? ((WebControl)c).Style : c is HtmlControl ? ((HtmlControl)c).Style : null;
            if (style == null)
                return;
            if (shown)
                style.Remove("display");
            else
                style["display"] = "none";
        }

        /// <summary>Script that makes a click on control id show (1), hide (0) or toggle (2) the element in variable t.</summary>
        protected string OnClick(string id, int mode)
        {
            Control c = FindTarget(id);
            return c == null ? string.Empty : "on('" + c.ClientID + "'," + mode + ");";
        }

        protected void RegisterScript(Control target, string clicks)
        {
            Page.ClientScript.RegisterStartupScript(GetType(), ClientID,
                "(function(){var t=document.getElementById('" + target.ClientID + "');if(!t)return;" +
                "function on(id,m){var c=document.getElementById(id);if(c)c.onclick=function(){" +
                "t.style.display=m==2?(t.style.display=='none'?'':'none'):(m?'':'none');return false;};}" +
                clicks + "})();", true);
        }

        protected override void Render(HtmlTextWriter writer)
        {
        }
    }

    /// <summary>Keeps the popup hidden until the target control is clicked or Show() is called on the server.</summary>
    public class ModalPopupExtender : ExtenderControlBase
    {
        private bool shown;

        public string PopupControlID { get; set; }
        public string CancelControlID { get; set; }

        public void Show()
        {
            shown = true;
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            Control popup = FindTarget(PopupControlID);
            if (popup == null)
                return;
            SetDisplay(popup, shown);
            RegisterScript(popup, OnClick(TargetControlID, 1) + OnClick(CancelControlID, 0));
        }
    }

    /// <summary>Collapses the target (when Collapsed) and expands, collapses or toggles it on clicks.</summary>
    public class CollapsiblePanelExtender : ExtenderControlBase
    {
        public string CollapseControlID { get; set; }
        public string ExpandControlID { get; set; }
        public bool Collapsed { get; set; }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            Control target = FindTarget(TargetControlID);
            if (target == null)
                return;
            SetDisplay(target, !Collapsed);
            RegisterScript(target, CollapseControlID == ExpandControlID ? OnClick(ExpandControlID, 2)
                : OnClick(ExpandControlID, 1) + OnClick(CollapseControlID, 0));
        }
    }
}
