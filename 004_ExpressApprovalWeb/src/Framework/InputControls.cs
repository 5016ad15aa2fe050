using System;
using System.ComponentModel;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Common.Web.InputControls
{
    /// <summary>An input that can tell whether its value is acceptable (ExpressPage.Validate walks these).</summary>
    public interface IValidatedInput
    {
        bool IsValidData { get; }
        string ValidDataErrorReason { get; }
    }

    /// <summary>A text box with a required flag and a length limit; Caption names the field in the reason.</summary>
    public class TextBox : System.Web.UI.WebControls.TextBox, IValidatedInput
    {
        public bool Required
        {
            get { return ViewState["Required"] as bool? ?? false; }
            set { ViewState["Required"] = value; }
        }

        public string Caption
        {
            get { return ViewState["Caption"] as string ?? ID; }
            set { ViewState["Caption"] = value; }
        }

        public bool IsValidData
        {
            get { return ValidDataErrorReason.Length == 0; }
        }

        /// <summary>Empty when the text is acceptable.</summary>
        public string ValidDataErrorReason
        {
            get
            {
                if (Required && Text.Trim().Length == 0)
                    return "Please enter " + Caption + ".";
                if (MaxLength > 0 && Text.Length > MaxLength)
                    return Caption + " must not be longer than " + MaxLength + " characters.";
                return string.Empty;
            }
        }
    }

    public class TextArea : TextBox
    {
        public TextArea()
        {
            TextMode = TextBoxMode.MultiLine;
        }
    }

    public class DropDownList : System.Web.UI.WebControls.DropDownList { }

    public class CheckBox : System.Web.UI.WebControls.CheckBox { }

    public class Button : System.Web.UI.WebControls.Button { }
}

namespace Express.Common.Web.InputControls
{
    /// <summary>A password box (required unless Required="false"); Caption defaults to "your password".</summary>
    public class UserPasswordCtl : global::Common.Web.InputControls.TextBox
    {
        public UserPasswordCtl()
        {
            TextMode = TextBoxMode.Password;
            Required = true;
            Caption = "your password";
        }
    }
}

namespace Common.Web.Logic
{
    /// <summary>
    /// Renders its content only when the property named by Property (of the nearest user control or
    /// page holding it; a dotted path is allowed) has the text Value ("True" unless set). Decided at
    /// render, so a hidden Equal never reads the properties of the Equal controls inside it.
    /// </summary>
    [ParseChildren(false), PersistChildren(true)]
    public class Equal : Control
    {
        public string Property { get; set; }

        private string value = bool.TrueString;
        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public bool IsMatch
        {
            get
            {
                string first = Property.Split('.')[0];
                for (Control c = Parent; c != null; c = c.Parent)
                    if (c is TemplateControl && TypeDescriptor.GetProperties(c).Find(first, true) != null)
                        return string.Equals(Convert.ToString(DataBinder.Eval(c, Property), CultureInfo.InvariantCulture), Value, StringComparison.OrdinalIgnoreCase);
                throw new InvalidOperationException("Equal " + ID + ": no page or control has the property " + Property);
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (IsMatch)
                base.Render(writer);
        }
    }
}

// Namespaces of the framework that pages import without using a type of them.
namespace Express.Common.Web.Objects { }
namespace Express.Common.Web.Code.Utility { }
namespace Common.Web.Controller { }
