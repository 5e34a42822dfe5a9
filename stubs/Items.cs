// A stand-in for the outside COM library, written from the interfaces' callers; not the library itself.
// Plain managed classes, created with new: there is no COM here.
using System;
using System.Collections.Generic;
using System.IO;
using Redemption;

namespace Stubs;

/// <summary>A folder's items, in a list, with 1-based indexes and one cursor.</summary>
public class StubItems : ISafeItems
{
    internal readonly List<StubItem> List = new();
    int cursor = -1;

    public MessageItem Add(object Type)
    {
        var item = new StubItem(this, Type);
        List.Add(item);
        return item;
    }

    object? Move(int index)
    {
        cursor = Math.Clamp(index, -1, List.Count);
        return cursor >= 0 && cursor < List.Count ? List[cursor] : null;
    }

    public object? GetFirst() => Move(0);
    public object? GetLast() => Move(List.Count - 1);
    public object? GetNext() => Move(cursor + 1);
    public object? GetPrevious() => Move(cursor - 1);
    public MessageItem Item(object Index) => List[Convert.ToInt32(Index) - 1];
    public void Remove(int Index) => List.RemoveAt(Index - 1);
    public MessageItem _Item(object Index) => Item(Index);
}

/// <summary>One item: all six item interfaces share the same seven members.</summary>
public class StubItem : MessageItem, ISafeMailItem, ISafeJournalItem, ISafeMeetingItem, ISafePostItem, ISafeReportItem, ISafeTaskItem
{
    static readonly Dictionary<(Guid, object), int> Names = new();

    readonly StubItems parent;
    public object Type { get; }
    public string Body { get; set; } = "";
    public string? Committed { get; private set; }
    public int Format { get; private set; }
    public bool Saved { get; private set; }
    public bool Sent { get; private set; }

    public event ISafeMailItemEvents_ForwardAsAttachmentEventHandler? ForwardAsAttachment;
    public event ISafeMailItemEvents_NewMeetingEventHandler? NewMeeting;

    internal StubItem(StubItems parent, object type)
    {
        this.parent = parent;
        Type = type;
    }

    /// <summary>The named-property table that all items and folders share.</summary>
    internal static int Tag(string guid, object id)
    {
        var key = (Guid.Parse(guid), id);
        lock (Names)
        {
            if (!Names.TryGetValue(key, out var tag))
                Names[key] = tag = (0x8000 + Names.Count) << 16;
            return tag;
        }
    }

    /// <summary>An optional VARIANT's value, or otherwise where the caller left it out.</summary>
    internal static T Given<T>(object value, T otherwise) =>
        value == System.Type.Missing ? otherwise : (T)Convert.ChangeType(value, typeof(T))!;

    public int GetIDsFromNames(string GUID, object ID) => Tag(GUID, ID);

    public void Send()
    {
        Commit();
        Sent = true;
    }

    public void Import(string Path, int Type = 3)
    {
        Body = File.ReadAllText(Path);
        Format = Type;
    }

    public void SaveAs(string Path, object Type)
    {
        File.WriteAllText(Path, Body);
        Format = Given(Type, 3);
    }

    public void CopyTo(object Item) => ((StubItem)Item).Body = Body;

    public void Commit()
    {
        Committed = Body;
        Saved = true;
    }

    public void MarkSaved() => Saved = true;

    /// <summary>Forwards the item as an attachment, as a person does in the mail program.</summary>
    public StubItem? Forward() => Raise((StubItem item, ref bool cancel) => ForwardAsAttachment?.Invoke(item, ref cancel));

    /// <summary>Makes a meeting request from the item, as a person does in the mail program.</summary>
    public StubItem? MeetingRequest() => Raise((StubItem item, ref bool cancel) => NewMeeting?.Invoke(item, ref cancel));

    delegate void Event(StubItem item, ref bool cancel);

    /// <summary>Adds a new item with this body and raises the event; a handler's Cancel removes it again.</summary>
    StubItem? Raise(Event raise)
    {
        var item = (StubItem)parent.Add(Type);
        item.Body = Body;
        var cancel = false;
        raise(item, ref cancel);
        if (!cancel)
            return item;
        parent.List.Remove(item);
        return null;
    }
}
