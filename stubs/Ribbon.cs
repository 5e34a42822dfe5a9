// A stand-in for the outside COM library, written from the interfaces' callers; not the library itself.
using System;
using System.Collections;
using System.Linq;
using Redemption;

namespace Stubs;

public class StubRibbonControl(string name, Action action) : SafeRibbonControl
{
    public string Name => name;

    public void Execute() => action();
}

/// <summary>The controls given when it is created; Item takes a 1-based number or a name.</summary>
public class StubRibbonControls(params StubRibbonControl[] controls) : ISafeRibbonControls
{
    public SafeRibbonControl Item(object IndexOrName) => IndexOrName is string name
        ? controls.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase)) ?? throw new ArgumentException($"no control named {name}")
        : controls[Convert.ToInt32(IndexOrName) - 1];

    public IEnumerator GetEnumerator() => controls.GetEnumerator();
}
