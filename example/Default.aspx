<%@ Page Language="C#" %>
<%@ Register Assembly="Welririx.Billing" Namespace="Welririx.Billing" TagPrefix="wb" %>
<%@ Import Namespace="Welririx.Core" %>
<%@ Import Namespace="Welririx.Core.BatchProcessing" %>
<%-- Example host: plays the Welririx task scheduler's part for the Winter Average Run task. --%>
<script runat="server">
    // The task's saved configuration, kept for the next visit.
    const string SavedTaskConfig = "WinterAverageRunTaskConfig";
    const int ScheduleKey = 1;

    ICalendarBasedTaskApplet Task { get { return Applet; } }

    void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            Task.InitViewEx(1, "WinterAverageRun", "", ScheduleKey);
            Task.TaskConfig = (string)Application[SavedTaskConfig] ?? "<WinterAverageRunTaskCondition />";
        }
    }

    void Save_Click(object sender, EventArgs e)
    {
        object condition;
        Result result = Task.OnValidate();
        if (result.IsSuccess)
        {
            result += Task.GetCondition(ScheduleKey, out condition);
        }
        if (result.IsSuccess)
        {
            string config = Task.TaskConfig;
            Application[SavedTaskConfig] = config;
            Output.Text = "Saved:\n" + Server.HtmlEncode(config);
        }
        else
        {
            Output.Text = "Error " + result.Code + ": " + Server.HtmlEncode(result.Message);
        }
    }
</script>
<!DOCTYPE html>
<html>
<head><title>Task scheduler: Winter Average Run</title></head>
<body>
    <form runat="server">
        <wb:WinterAverageRunTaskManagerApplet ID="Applet" runat="server" />
        <asp:Button ID="Save" runat="server" Text="Save" OnClick="Save_Click" />
        <pre><asp:Literal ID="Output" runat="server" /></pre>
    </form>
</body>
</html>
