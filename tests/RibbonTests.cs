/*
 * Checks that controls are found by 1-based number or by name ignoring case, and that they run
 * their actions. It also checks that they enumerate in order, read as their Name through the
 * default member, and that an unknown name throws.
 */
using System;
using System.Linq;
using System.Reflection;
using Redemption;
using Stubs;

public class RibbonTests
{
    [Fact]
    public void Controls_are_found_walked_executed_and_read_through_the_default_member()
    {
        var ran = "";
        ISafeRibbonControls controls = new StubRibbonControls(
            new StubRibbonControl("Archive", () => ran += "A"),
            new StubRibbonControl("Flag", () => ran += "F"));
        controls.Item(2).Execute();
        controls.Item("ARCHIVE").Execute();
        // Item(2) ran first, giving F before A.
        Assert.Equal("FA", ran);
        Assert.Equal(new[] { "Archive", "Flag" }, controls.Cast<ISafeRibbonControl>()
            .Select(c => typeof(ISafeRibbonControl).InvokeMember("", BindingFlags.GetProperty, null, c, null)));
        Assert.Throws<ArgumentException>(() => controls.Item("Reply"));
    }
}
