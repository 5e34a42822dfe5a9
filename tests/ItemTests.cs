/*
 * Checks StubItems' 1-based indexing, its shared-cursor walks and removal. It then checks each
 * item interface's Import default and the copy, save, commit and send steps an item records.
 * Named-property tags are checked by range and equality only, since the static table's contents
 * depend on which tests ran first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Redemption;
using Stubs;

public class ItemTests
{
    const string PS_PUBLIC_STRINGS = "00020329-0000-0000-C000-000000000046";

    [Fact]
    public void Items_are_added_found_walked_and_removed_by_one_based_index()
    {
        ISafeItems items = new StubItems();
        var a = items.Add("IPM.Note");
        var b = items.Add("IPM.Task");
        var c = items.Add("IPM.Post");
        Assert.Equal("IPM.Task", ((StubItem)b).Type);
        Assert.Same(a, items.Item(1));
        Assert.Same(c, items._Item(3));

        Assert.Same(a, items.GetFirst());
        Assert.Same(b, items.GetNext());
        Assert.Same(c, items.GetNext());
        // Past the end the cursor rests after the last item and gives null; GetLast starts the
        // backward walk.
        Assert.Null(items.GetNext());
        Assert.Same(c, items.GetLast());
        Assert.Same(b, items.GetPrevious());
        Assert.Same(a, items.GetPrevious());
        Assert.Null(items.GetPrevious());

        // Removing index 2 shifts c into place 2.
        items.Remove(2);
        Assert.Same(c, items.Item(2));
    }

    /// <summary>
    /// Each case calls Import with the path alone through a different interface, and the test
    /// expects format 3 for all.
    /// </summary>
    public static IEnumerable<object[]> Imports() => new[]
    {
        new object[] { (Action<object, string>)((o, p) => ((ISafeMailItem)o).Import(p)) },
        new object[] { (Action<object, string>)((o, p) => ((ISafeJournalItem)o).Import(p)) },
        new object[] { (Action<object, string>)((o, p) => ((ISafeMeetingItem)o).Import(p)) },
        new object[] { (Action<object, string>)((o, p) => ((ISafePostItem)o).Import(p)) },
        new object[] { (Action<object, string>)((o, p) => ((ISafeReportItem)o).Import(p)) },
        new object[] { (Action<object, string>)((o, p) => ((ISafeTaskItem)o).Import(p)) },
    };

    [Theory, MemberData(nameof(Imports))]
    public void Each_item_interface_imports_with_format_3_by_default(Action<object, string> import)
    {
        var path = Path.GetTempFileName();
        File.WriteAllText(path, "body");
        // StubItem implements all six interfaces, so one IPM.Note item serves every case.
        var item = (StubItem)new StubItems().Add("IPM.Note");
        import(item, path);
        Assert.Equal(("body", 3), (item.Body, item.Format));
    }

    [Fact]
    public void Item_operations_copy_save_commit_send_and_name_properties()
    {
        ISafeItems items = new StubItems();
        var mail = (ISafeMailItem)items.Add("IPM.Note");
        var task = (ISafeTaskItem)items.Add("IPM.Task");
        var path = Path.GetTempFileName();
        File.WriteAllText(path, "hello");
        mail.Import(path, 1);
        Assert.Equal(1, ((StubItem)mail).Format);

        mail.CopyTo(task);
        var stubTask = (StubItem)task;
        // Changing the task's body after CopyTo leaves the mail's body as hello.
        stubTask.Body += " again";
        task.SaveAs(path);
        Assert.Equal(("hello again", 3), (File.ReadAllText(path), stubTask.Format));
        task.SaveAs(path, 5);
        Assert.Equal(5, stubTask.Format);

        task.MarkSaved();
        Assert.True(stubTask.Saved);
        // MarkSaved sets Saved but records no Committed body.
        Assert.Null(stubTask.Committed);
        mail.Send();
        var stubMail = (StubItem)mail;
        // Send commits before it marks the item sent.
        Assert.Equal(("hello", true, true), (stubMail.Committed, stubMail.Saved, stubMail.Sent));
        task.Commit();
        Assert.Equal(("hello again", false), (stubTask.Committed, stubTask.Sent));

        var tag = mail.GetIDsFromNames(PS_PUBLIC_STRINGS, "ItemTests");
        Assert.InRange((tag >> 16) & 0xFFFF, 0x8000, 0xFFFF);
        Assert.Equal(0, tag & 0xFFFF);
        // Guid.Parse ignores case, so the lowercase GUID gives the same key and tag.
        Assert.Equal(tag, task.GetIDsFromNames(PS_PUBLIC_STRINGS.ToLowerInvariant(), "ItemTests"));
        // An int ID is a different key from any string name.
        Assert.NotEqual(tag, task.GetIDsFromNames(PS_PUBLIC_STRINGS, 0x8501));
    }

    [Fact]
    public void Item_errors()
    {
        var item = (ISafeMailItem)new StubItems().Add("IPM.Note");
        // CopyTo casts its argument to StubItem.
        Assert.Throws<InvalidCastException>(() => item.CopyTo("not an item"));
        // Guid.Parse rejects this text with FormatException.
        Assert.Throws<FormatException>(() => item.GetIDsFromNames("not a guid", "Name"));
    }
}
