/*
 * Code-behind for a user control that declares its page controls: a group area, a label, and edit
 * boxes for billing cycle, group, subgroup, account class and commit interval. Its page load
 * handler does nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

#region Util
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.Core;
using Welririx.Core.Business;

#endregion

namespace Welririx.Billing
{
	public class WinterAverageRunTaskManager : System.Web.UI.UserControl
	{
        protected GroupArea gaReconcileAccount;
        protected Label lblParameter;
        protected EditBox ebBillingCycle;
        protected EditBox ebGroup;
        protected EditBox ebSubGroup;
        protected EditBox ebAccountClass;
        protected EditBox ebCommitInterval;

		protected void Page_Load(object sender, EventArgs e)
		{
			
		}
	}
}
