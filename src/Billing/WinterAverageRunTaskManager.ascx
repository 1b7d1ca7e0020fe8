<%@ Control Language="C#" AutoEventWireup="true" Inherits="Welririx.Billing.WinterAverageRunTaskManager" %>
<%@ Register Assembly="Welririx" Namespace="Welririx.UI.Web.Controls" TagPrefix="wx" %>
<wx:GroupArea ID="gaReconcileAccount" runat="server" GroupingText="Winter Average Run">
    <wx:Label ID="lblParameter" runat="server" Text="Accounts to run" /><br />
    Billing cycle <wx:EditBox ID="ebBillingCycle" runat="server" /><br />
    Account group <wx:EditBox ID="ebGroup" runat="server" /><br />
    Account subgroup <wx:EditBox ID="ebSubGroup" runat="server" /><br />
    Account area <wx:EditBox ID="ebAccountArea" runat="server" /><br />
    Account class <wx:EditBox ID="ebAccountClass" runat="server" /><br />
    Commit interval <wx:EditBox ID="ebCommitInterval" runat="server" />
</wx:GroupArea>
