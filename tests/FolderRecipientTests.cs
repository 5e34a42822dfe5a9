/*
 * Checks that a folder bound by SetMAPIOBJECT reads the items' shared tag table. It also checks
 * how recipients are added, resolved against the book ignoring case, looked up and removed by
 * 1-based index, and turned into free/busy strings. Each test builds fresh recipients over one
 * book entry for Ann.
 */
using System;
using System.Linq;
using Redemption;
using Stubs;

public class FolderRecipientTests
{
    const string PS_PUBLIC_STRINGS = "00020329-0000-0000-C000-000000000046";
    static readonly DateTime Day = new(2027, 1, 4);

    /// <summary>
    /// Ann is out of office 1:00 to 2:00 and tentative 3:30 to 4:00.
    /// </summary>
    static ISafeRecipients Recipients() => new StubRecipients(new[]
    {
        new AddressEntry("Ann Lee", "ann@example.com", (Day.AddHours(1), Day.AddHours(2), 3), (Day.AddHours(3).AddMinutes(30), Day.AddHours(4), 1)),
    });

    [Fact]
    public void Folder_bound_to_its_items_shares_the_items_tags()
    {
        var items = new StubItems();
        var mail = (ISafeMailItem)items.Add("IPM.Note");
        ISafeMAPIFolder folder = new StubFolder();
        folder.SetMAPIOBJECT(items);
        Assert.Equal(mail.GetIDsFromNames(PS_PUBLIC_STRINGS, "Folder"), folder.GetIDsFromNames(PS_PUBLIC_STRINGS, "Folder"));
    }

    [Fact]
    public void Folder_errors()
    {
        ISafeMAPIFolder folder = new StubFolder();
        Assert.Throws<InvalidOperationException>(() => folder.GetIDsFromNames(PS_PUBLIC_STRINGS, "Folder"));
        // Only a StubItems object binds; another folder is refused.
        Assert.Throws<ArgumentException>(() => folder.SetMAPIOBJECT(new StubFolder()));
    }

    [Fact]
    public void Recipients_are_added_resolved_walked_and_deleted()
    {
        var recipients = Recipients();
        var ann = recipients.Add("ANN LEE");
        var bob = (StubRecipient)recipients.AddEx("Bob", "bob@example.com");
        var cy = (StubRecipient)recipients.AddEx("Cy", "cy@example.com", "EX", 2);
        // Arguments left out take SMTP and 1; given ones are kept.
        Assert.Equal(("SMTP", 1, "EX", 2), (bob.AddressType, bob.Type, cy.AddressType, cy.Type));
        Assert.True(recipients.ResolveAll());
        Assert.Equal("ann@example.com", ((StubRecipient)ann).Address);
        Assert.Same(bob, recipients.Item(2));

        ann.Delete();
        // After Ann's deletion the list is Bob, Cy, so index 2 removes Cy.
        recipients.Remove(2);
        Assert.Equal(new object[] { bob }, recipients.Cast<object>());
    }

    [Fact]
    public void An_unknown_name_does_not_resolve_and_fails_ResolveAll()
    {
        var recipients = Recipients();
        recipients.Add("Ann Lee");
        var nobody = recipients.Add("Nobody");
        Assert.False(recipients.ResolveAll());
        Assert.False(nobody.Resolve(true));
        Assert.Throws<InvalidOperationException>(() => nobody.FreeBusy(Day, 60));
    }

    [Fact]
    public void FreeBusy_gives_a_status_digit_or_busy_flag_per_slot()
    {
        var ann = Recipients().Add("Ann Lee");
        ann.Resolve();
        var rest = new string('0', 20);
        // Hourly slots: 1:00 gets 3, and 3:00 to 4:00 overlaps the 3:30 start and gets 1. The
        // other 22 of the 24 slots are 0.
        Assert.Equal("0301" + rest, ann.FreeBusy(Day, 60, true));
        Assert.Equal("0101" + rest, ann.FreeBusy(Day, 60));
        Assert.Equal("0101" + rest, ann.FreeBusy(Day, 60, false));
        // A zero step would never advance the loop, so it is refused.
        Assert.Throws<ArgumentOutOfRangeException>(() => ann.FreeBusy(Day, 0));
    }
}
