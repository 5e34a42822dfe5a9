// A stand-in for the outside COM library, written from the interfaces' callers; not the library itself.
using System;
using Redemption;

namespace Stubs;

/// <summary>A folder, bound to its items by SetMAPIOBJECT.</summary>
public class StubFolder : ISafeMAPIFolder
{
    public StubItems? Items { get; private set; }

    public int GetIDsFromNames(string GUID, object ID) =>
        Items == null ? throw new InvalidOperationException("SetMAPIOBJECT has not been called") : StubItem.Tag(GUID, ID);

    public void SetMAPIOBJECT(object Folder) =>
        Items = Folder as StubItems ?? throw new ArgumentException("not a folder's items", nameof(Folder));
}
