// Stand-in for the Welririx framework's web applets and controls: only what
// the Winter Average Run applet, its view and its host page use.
using System;
using System.Web.UI;
using Welririx.Core;
using Welririx.UI.Web.Controls;

namespace Welririx.UI.Web
{
    /// <summary>
    /// An ASP.NET control that loads the applet's view (PageUrl) into itself.
    /// </summary>
    public abstract class ContainedVisualApplet : Control
    {
        private Control m_View;

        protected abstract string PageUrl { get; }

        /// <summary>
        /// The site folder that holds the applets' views.
        /// </summary>
        protected string PagePath
        {
            get { return "~/Applets"; }
        }

        protected object CurrentUser
        {
            get { return Context.User; }
        }

        protected Object Key { get; private set; }
        protected String TaskId { get; private set; }
        protected String Config { get; private set; }
        protected Int32 TaskKey { get; private set; }
        protected Object Owner { get; private set; }

        /// <summary>
        /// Starts a fresh view for the task.
        /// </summary>
        public Result InitViewEx(Object p_Key, String p_Id, String p_sConfig, Int32 taskKey, Object p_Owner)
        {
            Key = p_Key;
            TaskId = p_Id;
            Config = p_sConfig;
            TaskKey = taskKey;
            Owner = p_Owner;
            CleanUpStateSettings();
            return Result.Success;
        }

        protected virtual Result InitialLoad()
        {
            return Result.Success;
        }

        public virtual Result OnValidate()
        {
            return Result.Success;
        }

        protected virtual void CleanUpStateSettings()
        {
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            m_View = Page.LoadControl(PageUrl);
            m_View.ID = "View";
            Controls.Add(m_View);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!Page.IsPostBack)
            {
                InitialLoad();
            }
        }

        // State values live in the user's session.
        protected void SaveStateValue(string name, object value)
        {
            Page.Session[name] = value;
        }

        protected object GetStateValue(string name)
        {
            return Page.Session[name];
        }

        protected void ClearStateValue(string name)
        {
            Page.Session.Remove(name);
        }

        /// <summary>
        /// The framework's component factory: the component whose type the moniker names.
        /// </summary>
        protected object NewComponent(string moniker, object user)
        {
            Type type = typeof(ContainedVisualApplet).Assembly.GetType(moniker);
            return type == null ? null : Activator.CreateInstance(type);
        }

        /// <summary>
        /// The name of a control of the view within the page.
        /// </summary>
        protected string GetDecoratedName(string id)
        {
            return m_View.UniqueID + "$" + id;
        }

        protected object GetControlValue(string name)
        {
            EditBox box = Page.FindControl(name) as EditBox;
            return box == null ? null : box.Text;
        }

        protected Result SetControlValue(string name, string value)
        {
            EditBox box = Page.FindControl(name) as EditBox;
            if (box == null)
            {
                return new Result(this, 1, ResultSeverity.Error, "No edit box " + name + ".");
            }
            box.Text = value;
            return Result.Success;
        }
    }
}

namespace Welririx.UI.Web.Controls
{
    public class EditBox : System.Web.UI.WebControls.TextBox { }
    public class Label : System.Web.UI.WebControls.Label { }
    public class GroupArea : System.Web.UI.WebControls.Panel { }
}
