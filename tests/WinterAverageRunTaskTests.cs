/*
 * End-to-end tests of saving the Winter Average Run condition through the host page, all sharing
 * one running HostSite. Each test posts the five code boxes. It then checks the condition XML the
 * page prints after Saved:, the boxes a fresh visit fills in, or the error text the page prints
 * instead.
 */
using System.Xml.Linq;

namespace WinterAverageRun.Tests;

public class WinterAverageRunTaskTests : IClassFixture<HostSite>
{
    // Codes on record in the example site's web.config.
    private static readonly (string Box, string Value)[] Known =
    {
        ("ebBillingCycle", "02"), ("ebGroup", "COM"), ("ebSubGroup", "COM1"), ("ebAccountArea", "SOUTH"), ("ebAccountClass", "WATER")
    };

    /// <summary>
    /// Fails the test unless the save succeeded, then parses the XML that follows the Saved:
    /// prefix.
    /// </summary>
    private static XElement SavedCondition(TaskPage page)
    {
        Assert.StartsWith("Saved:", page.Output);
        return XElement.Parse(page.Output.Substring("Saved:".Length).Trim());
    }

    [Fact]
    public void SavedConditionComesBackInTheBoxesOnTheNextVisit()
    {
        TaskPage.Open().Save(Known);

        var next = TaskPage.Open();

        Assert.All(Known, known => Assert.Equal(known.Value, next.Box(known.Box)));
    }

    [Fact]
    public void SaveWithKnownCodesHoldsEachInTheXml()
    {
        var condition = SavedCondition(TaskPage.Open().Save(Known));

        Assert.Equal("02", (string?)condition.Element("BillingCycle"));
        Assert.Equal("COM", (string?)condition.Element("Group"));
        Assert.Equal("COM1", (string?)condition.Element("SubGroup"));
        Assert.Equal("SOUTH", (string?)condition.Element("AccountArea"));
        Assert.Equal("WATER", (string?)condition.Element("AccountClass"));
    }

    [Fact]
    public void UnknownCodeFailsWithItsBoxCodeAndMessageAndSavesNothing()
    {
        var cases = new[]
        {
            ("ebGroup", "Error 100: The account group is not a known account group."),
            ("ebSubGroup", "Error 200: The account subgroup is not a known account subgroup."),
            ("ebBillingCycle", "Error 300: The billing cycle is not a known billing cycle."),
            ("ebAccountArea", "Error 400: The account area is not a known account area."),
            ("ebAccountClass", "Error 500: The account class is not a known account class."),
        };
        // Saves the known codes first, so after each failed save the box must still show its known
        // value, proving nothing was saved.
        TaskPage.Open().Save(Known);

        foreach (var (box, error) in cases)
        {
            // Only the one box is set to UNKNOWN. The expected codes run from 100 for the group to
            // 500 for the class.
            Assert.Equal(error, TaskPage.Open().Save(Known.Select(k => k.Box == box ? (k.Box, "UNKNOWN") : k).ToArray()).Output);
            Assert.Equal(Known.Single(k => k.Box == box).Value, TaskPage.Open().Box(box));
        }
    }

    [Fact]
    public void OnlyTheFirstUnknownBoxIsReported()
    {
        // Both the cycle and the group are unknown, yet only the cycle's code 300 is expected, so
        // the cycle is checked first.
        var page = TaskPage.Open().Save(("ebBillingCycle", "UNKNOWN"), ("ebGroup", "UNKNOWN"));

        Assert.StartsWith("Error 300:", page.Output);
    }

    [Fact]
    public void ClearedBoxesClearTheirCodesWithoutAnError()
    {
        TaskPage.Open().Save(Known);

        // Empty boxes are saved as empty elements rather than rejected as unknown codes.
        var condition = SavedCondition(TaskPage.Open().Save(Known.Select(k => (k.Box, "")).ToArray()));

        foreach (var name in new[] { "BillingCycle", "Group", "SubGroup", "AccountArea", "AccountClass" })
        {
            Assert.Equal("", (string?)condition.Element(name));
        }
    }

    [Fact]
    public void SaveFailsWhenTheSessionHoldsNoCondition()
    {
        // Open read the page with its own client, so this post arrives in a session where the
        // initial load stored no condition.
        var page = TaskPage.Open().SaveAs(new HttpClient(), Known);

        Assert.StartsWith("Error 0: StateValue NOT FOUND", page.Output);
    }
}
