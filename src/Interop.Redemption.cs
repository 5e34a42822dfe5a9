/*
 * Declares the COM interfaces and event delegates through which .NET code calls item, recipient,
 * folder and ribbon objects of a COM library. Each interface is marked ComImport with a fixed IID
 * in its Guid attribute, so casting a COM object to it makes the runtime query for that IID.
 * Early-bound calls go to the object's method slots in declared order. The event interface is
 * called by DispId instead. Six item interfaces declare the same seven members with the same
 * DispIds. The two enumerable collections turn COM enumerators into IEnumerator, so foreach works
 * on them.
 */
namespace Redemption
{
    using System;
    using System.Runtime.InteropServices;
    using System.Collections;
    using System.Reflection;

    /// <summary>
    /// Item and _Item take the index as a VARIANT, so any value can be passed, while Remove accepts
    /// only an int. _Item has DispId 0 and is the DefaultMember, which makes it the default value
    /// for late-bound callers; C# gains no indexer from it.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), Guid("D80AC53D-E102-4A55-A265-529A626515E5"), DefaultMember("_Item")]
    public interface ISafeItems
    {
        /// <summary>
        /// Type is marshaled as a VARIANT, and the new object comes back typed as the MessageItem
        /// interface rather than as a bare object.
        /// </summary>
        [DispId(0x5f)]
        [return: MarshalAs(UnmanagedType.Interface)]
        MessageItem Add([In, MarshalAs(UnmanagedType.Struct)] object Type);
        /// <summary>
        /// GetFirst, GetLast, GetNext and GetPrevious return bare IDispatch, so callers receive
        /// object and must cast it to the item interface they expect.
        /// </summary>
        [DispId(0x56)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetFirst();
        [DispId(0x58)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetLast();
        [DispId(0x57)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetNext();
        [DispId(0x59)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetPrevious();
        [DispId(0x51)]
        [return: MarshalAs(UnmanagedType.Interface)]
        MessageItem Item([In, MarshalAs(UnmanagedType.Struct)] object Index);
        [DispId(0x54)]
        void Remove([In] int Index);
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        MessageItem _Item([In, MarshalAs(UnmanagedType.Struct)] object Index);
    }

    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), Guid("E3EC74BB-5522-462D-A00F-2728C53FCA04")]
    public interface ISafeJournalItem : _ISafeItem
    {
        [DispId(0xbadbad)]
        int GetIDsFromNames([In, MarshalAs(UnmanagedType.BStr)] string GUID, [In, MarshalAs(UnmanagedType.Struct)] object ID);
        [DispId(0xf075)]
        void Send();
        /// <summary>
        /// Type is a plain int with a default of 3, so Import(path) sends 3 to the COM object.
        /// </summary>
        [DispId(0xbadbb0)]
        void Import([In, MarshalAs(UnmanagedType.BStr)] string Path, [In] int Type = 3);
        /// <summary>
        /// Type is Optional with no default, so omitting it sends a missing-argument VARIANT rather
        /// than any value.
        /// </summary>
        [DispId(0xf051)]
        void SaveAs([In, MarshalAs(UnmanagedType.BStr)] string Path, [In, MarshalAs(UnmanagedType.Struct), Optional] object Type);
        [DispId(0xbadbb2)]
        void CopyTo([In, MarshalAs(UnmanagedType.Struct)] object Item);
        [DispId(0x6004000c)]
        void Commit();
        [DispId(0x6004000d)]
        void MarkSaved();
    }

    [ComImport, Guid("31CE2164-4D5C-4508-BCA7-B10E11D08E6B"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ISafeMAPIFolder : _IBaseItem
    {
        [DispId(0xbadbad)]
        int GetIDsFromNames([In, MarshalAs(UnmanagedType.BStr)] string GUID, [In, MarshalAs(UnmanagedType.Struct)] object ID);
        /// <summary>
        /// Folder is passed as a raw IUnknown, so the runtime does not check which interface the
        /// object implements before the call.
        /// </summary>
        [DispId(3)]
        void SetMAPIOBJECT([In, MarshalAs(UnmanagedType.IUnknown)] object Folder);
    }

    /// <summary>
    /// Member order here is the slot order used for early binding. Inserting, removing or
    /// reordering a member shifts the later slots and routes calls to the wrong method. The same
    /// holds for each interface here except the dispatch-only event interface.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), Guid("0A95BE2D-1543-46BE-AD6D-18653034BF87")]
    public interface ISafeMailItem : _ISafeItem
    {
        [DispId(0xbadbad)]
        int GetIDsFromNames([In, MarshalAs(UnmanagedType.BStr)] string GUID, [In, MarshalAs(UnmanagedType.Struct)] object ID);
        [DispId(0xf075)]
        void Send();
        [DispId(0xbadbb0)]
        void Import([In, MarshalAs(UnmanagedType.BStr)] string Path, [In] int Type = 3);
        [DispId(0xf051)]
        void SaveAs([In, MarshalAs(UnmanagedType.BStr)] string Path, [In, MarshalAs(UnmanagedType.Struct), Optional] object Type);
        [DispId(0xbadbb2)]
        void CopyTo([In, MarshalAs(UnmanagedType.Struct)] object Item);
        /// <summary>
        /// Void members such as Commit return no HRESULT to the caller; a failing HRESULT is turned
        /// by the runtime into a thrown exception instead.
        /// </summary>
        [DispId(0x6004000c)]
        void Commit();
        [DispId(0x6004000d)]
        void MarkSaved();
    }

    /// <summary>
    /// InterfaceIsIDispatch makes this a dispatch-only interface, so calls arrive by DispId and
    /// member order does not matter. A sink implements it to receive ForwardAsAttachment and
    /// NewMeeting.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("2E99C8F6-3A35-44A8-996E-9652B546DCE1")]
    public interface ISafeMailItemEvents
    {
        /// <summary>
        /// Cancel is a by-ref bool, so a value the handler assigns is passed back to the object
        /// that raised the event.
        /// </summary>
        [DispId(0xf618)]
        void ForwardAsAttachment([In, MarshalAs(UnmanagedType.IDispatch)] object Forward, [In, Out] ref bool Cancel);
        [DispId(0xf5fd)]
        void NewMeeting([In, MarshalAs(UnmanagedType.IDispatch)] object Item, [In, Out] ref bool Cancel);
    }

    /// <summary>
    /// The signature mirrors ForwardAsAttachment exactly, including ref Cancel, so a handler can be
    /// bound to that event. ComVisible(false) keeps the delegate out of what COM sees.
    /// </summary>
    [ComVisible(false)]
    public delegate void ISafeMailItemEvents_ForwardAsAttachmentEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object Forward, [In, Out] ref bool Cancel);

    /// <summary>
    /// Matches NewMeeting in the same way, including the by-ref Cancel.
    /// </summary>
    [ComVisible(false)]
    public delegate void ISafeMailItemEvents_NewMeetingEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object Item, [In, Out] ref bool Cancel);

    /// <summary>
    /// Same members and DispIds as ISafeMailItem, so late-bound code that calls Send or Commit by
    /// DispId works on either.
    /// </summary>
    [ComImport, Guid("F7919641-3978-4668-8388-7310329C800E"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ISafeMeetingItem : _ISafeItem
    {
        [DispId(0xbadbad)]
        int GetIDsFromNames([In, MarshalAs(UnmanagedType.BStr)] string GUID, [In, MarshalAs(UnmanagedType.Struct)] object ID);
        [DispId(0xf075)]
        void Send();
        [DispId(0xbadbb0)]
        void Import([In, MarshalAs(UnmanagedType.BStr)] string Path, [In] int Type = 3);
        [DispId(0xf051)]
        void SaveAs([In, MarshalAs(UnmanagedType.BStr)] string Path, [In, MarshalAs(UnmanagedType.Struct), Optional] object Type);
        [DispId(0xbadbb2)]
        void CopyTo([In, MarshalAs(UnmanagedType.Struct)] object Item);
        [DispId(0x6004000c)]
        void Commit();
        [DispId(0x6004000d)]
        void MarkSaved();
    }

    /// <summary>
    /// Shares the seven item members and their DispIds with the other item interfaces.
    /// </summary>
    [ComImport, Guid("6A5D680A-8F9F-4752-A056-2C0273F60B4E"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ISafePostItem : _ISafeItem
    {
        [DispId(0xbadbad)]
        int GetIDsFromNames([In, MarshalAs(UnmanagedType.BStr)] string GUID, [In, MarshalAs(UnmanagedType.Struct)] object ID);
        [DispId(0xf075)]
        void Send();
        [DispId(0xbadbb0)]
        void Import([In, MarshalAs(UnmanagedType.BStr)] string Path, [In] int Type = 3);
        [DispId(0xf051)]
        void SaveAs([In, MarshalAs(UnmanagedType.BStr)] string Path, [In, MarshalAs(UnmanagedType.Struct), Optional] object Type);
        [DispId(0xbadbb2)]
        void CopyTo([In, MarshalAs(UnmanagedType.Struct)] object Item);
        [DispId(0x6004000c)]
        void Commit();
        [DispId(0x6004000d)]
        void MarkSaved();
    }

    [ComImport, Guid("5C61669E-F0CE-4126-B365-316588E6228F"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ISafeRecipient
    {
        [DispId(110)]
        void Delete();
        /// <summary>
        /// ShowDialog defaults to false when omitted, and the bool result of the COM call is
        /// returned as is.
        /// </summary>
        [DispId(0x71)]
        bool Resolve([In] bool ShowDialog = false);
        /// <summary>
        /// The BSTR result arrives as a .NET string. CompleteFormat is Optional and may be left
        /// out.
        /// </summary>
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string FreeBusy([In] DateTime Start, [In] int MinPerChar, [In, MarshalAs(UnmanagedType.Struct), Optional] object CompleteFormat);
    }

    [ComImport, Guid("CACB61E0-AEEA-404D-88E1-7F3BCA8B8726"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ISafeRecipients : IEnumerable
    {
        [DispId(0x6f)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SafeRecipient Add([In, MarshalAs(UnmanagedType.BStr)] string Name);
        /// <summary>
        /// Item and Remove here take an int index, unlike ISafeItems.Item, which takes a VARIANT.
        /// </summary>
        [DispId(0x51)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SafeRecipient Item([In] int Index);
        [DispId(0x54)]
        void Remove([In] int Index);
        [DispId(0x7e)]
        bool ResolveAll();
        /// <summary>
        /// DispId -4 is the standard new-enum id, and EnumeratorToEnumVariantMarshaler wraps the
        /// returned IEnumVARIANT as an IEnumerator. The new modifier hides
        /// IEnumerable.GetEnumerator, so foreach over ISafeRecipients uses this member.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// Address, AddressType and Type are Optional, so AddEx(name) sends three missing-argument
        /// VARIANTs.
        /// </summary>
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SafeRecipient AddEx([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.Struct), Optional] object Address, [In, MarshalAs(UnmanagedType.Struct), Optional] object AddressType, [In, MarshalAs(UnmanagedType.Struct), Optional] object Type);
    }

    /// <summary>
    /// Shares the seven item members and their DispIds with ISafeMailItem.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), Guid("03C3860D-86B7-4F36-924C-3B1AD93B4C79")]
    public interface ISafeReportItem : _ISafeItem
    {
        [DispId(0xbadbad)]
        int GetIDsFromNames([In, MarshalAs(UnmanagedType.BStr)] string GUID, [In, MarshalAs(UnmanagedType.Struct)] object ID);
        [DispId(0xf075)]
        void Send();
        [DispId(0xbadbb0)]
        void Import([In, MarshalAs(UnmanagedType.BStr)] string Path, [In] int Type = 3);
        [DispId(0xf051)]
        void SaveAs([In, MarshalAs(UnmanagedType.BStr)] string Path, [In, MarshalAs(UnmanagedType.Struct), Optional] object Type);
        [DispId(0xbadbb2)]
        void CopyTo([In, MarshalAs(UnmanagedType.Struct)] object Item);
        [DispId(0x6004000c)]
        void Commit();
        [DispId(0x6004000d)]
        void MarkSaved();
    }

    /// <summary>
    /// DefaultMember names Name, so late-bound callers that read the object's default value are
    /// directed to that member.
    /// </summary>
    [ComImport, DefaultMember("Name"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), Guid("2AB7CA26-6714-414A-97BC-8313FFF2FD1A")]
    public interface ISafeRibbonControl
    {
        [DispId(0x60020002)]
        void Execute();
        [DispId(0)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)] get; }
    }

    [ComImport, Guid("F6D5D72F-7DB5-4128-809E-AC71C451A0FD"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ISafeRibbonControls : IEnumerable
    {
        /// <summary>
        /// IndexOrName is a VARIANT, so either a number or a string can be passed in the same call.
        /// </summary>
        [DispId(0x60020001)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SafeRibbonControl Item([In, MarshalAs(UnmanagedType.Struct)] object IndexOrName);
        /// <summary>
        /// Uses the same enumerator marshaling as ISafeRecipients.GetEnumerator, so foreach yields
        /// the collection's elements.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Shares the seven item members and their DispIds with the other item interfaces.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), Guid("F961CE9D-AE2B-4CFB-887C-3A055FF685C9")]
    public interface ISafeTaskItem : _ISafeItem
    {
        [DispId(0xbadbad)]
        int GetIDsFromNames([In, MarshalAs(UnmanagedType.BStr)] string GUID, [In, MarshalAs(UnmanagedType.Struct)] object ID);
        [DispId(0xf075)]
        void Send();
        [DispId(0xbadbb0)]
        void Import([In, MarshalAs(UnmanagedType.BStr)] string Path, [In] int Type = 3);
        [DispId(0xf051)]
        void SaveAs([In, MarshalAs(UnmanagedType.BStr)] string Path, [In, MarshalAs(UnmanagedType.Struct), Optional] object Type);
        /// <summary>
        /// Item is a VARIANT, so any object, including another item interface, can be passed to
        /// CopyTo.
        /// </summary>
        [DispId(0xbadbb2)]
        void CopyTo([In, MarshalAs(UnmanagedType.Struct)] object Item);
        [DispId(0x6004000c)]
        void Commit();
        [DispId(0x6004000d)]
        void MarkSaved();
    }

    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), Guid("0F24ACBD-073F-4604-BF66-5A249B5A2303")]
    public interface _ISafeItem
    {
    }

    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), Guid("CC30CD9A-AA25-4DA4-BF9D-CB6D3FFAC92A")]
    public interface _IBaseItem
    {
    }

    /// <summary>
    /// What ISafeItems hands out; a caller casts it to the item interface it expects.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), Guid("EC9CB72A-07AA-4CD1-9703-444246F99789")]
    public interface MessageItem
    {
    }

    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), Guid("F83F143A-E7EC-4835-8247-6BE26CFD7E56")]
    public interface SafeRecipient : ISafeRecipient
    {
    }

    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), Guid("C6DC859A-5897-4FE8-9E50-FD5CE9039E94")]
    public interface SafeRibbonControl : ISafeRibbonControl
    {
    }
}
