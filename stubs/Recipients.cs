// A stand-in for the outside COM library, written from the interfaces' callers; not the library itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Redemption;

namespace Stubs;

/// <summary>An address book entry; Status is 1 tentative, 2 busy, 3 out of office.</summary>
public record AddressEntry(string Name, string Address, params (DateTime Start, DateTime End, int Status)[] Appointments);

public class StubRecipients : ISafeRecipients
{
    readonly List<StubRecipient> list = new();
    internal readonly IList<AddressEntry> Book;

    public StubRecipients(IList<AddressEntry> book) => Book = book;

    public SafeRecipient Add(string Name) => AddEx(Name, System.Type.Missing, System.Type.Missing, System.Type.Missing);

    public SafeRecipient Item(int Index) => list[Index - 1];

    public void Remove(int Index) => list.RemoveAt(Index - 1);

    internal void Remove(StubRecipient recipient) => list.Remove(recipient);

    public bool ResolveAll()
    {
        foreach (var recipient in list)
            if (recipient.Address == null)
                recipient.Resolve();
        return list.All(r => r.Address != null);
    }

    public IEnumerator GetEnumerator() => list.GetEnumerator();

    public SafeRecipient AddEx(string Name, object Address, object AddressType, object Type)
    {
        var recipient = new StubRecipient(this, Name)
        {
            Address = StubItem.Given<string?>(Address, null),
            AddressType = StubItem.Given(AddressType, "SMTP"),
            Type = StubItem.Given(Type, 1),
        };
        list.Add(recipient);
        return recipient;
    }
}

public class StubRecipient : SafeRecipient
{
    readonly StubRecipients parent;
    public string Name { get; }
    public string? Address { get; internal set; }
    public string AddressType { get; internal init; } = "";
    public int Type { get; internal init; }

    internal StubRecipient(StubRecipients parent, string name)
    {
        this.parent = parent;
        Name = name;
    }

    public void Delete() => parent.Remove(this);

    /// <summary>There is no dialog here, so ShowDialog changes nothing.</summary>
    public bool Resolve(bool ShowDialog = false)
    {
        var entry = parent.Book.FirstOrDefault(e => string.Equals(e.Name, Name, StringComparison.OrdinalIgnoreCase));
        if (entry != null)
            Address = entry.Address;
        return entry != null;
    }

    /// <summary>One character for each MinPerChar minutes of the 24 hours from Start.</summary>
    public string FreeBusy(DateTime Start, int MinPerChar, object CompleteFormat)
    {
        if (Address == null)
            throw new InvalidOperationException("the recipient is not resolved");
        if (MinPerChar < 1)
            throw new ArgumentOutOfRangeException(nameof(MinPerChar));
        var appointments = parent.Book.FirstOrDefault(e => e.Address == Address)?.Appointments ?? [];
        var text = new System.Text.StringBuilder();
        for (var from = Start; from < Start.AddDays(1); from = from.AddMinutes(MinPerChar))
        {
            var to = from.AddMinutes(MinPerChar);
            var status = appointments.Where(a => a.Start < to && a.End > from).Select(a => a.Status).DefaultIfEmpty(0).Max();
            text.Append(CompleteFormat is true ? (char)('0' + status) : status > 0 ? '1' : '0');
        }
        return text.ToString();
    }
}
