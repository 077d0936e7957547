/*
 * Builds one ResourceManager for this assembly, with a base name from StringTable, and holds a
 * culture that SetCulture writes and GetCulture returns, null until set.
 */
using System.Globalization;
using System.Resources;

[System.Diagnostics.DebuggerNonUserCode]
internal sealed class Resources
{
    private static ResourceManager resourceMan;
    private static CultureInfo resourceCulture;

    internal Resources()
    {
    }

    internal static ResourceManager GetResourceManager()
    {
        // The manager is created on the first call and reused after that.
        if (object.ReferenceEquals(resourceMan, null))
        {
            resourceMan = new ResourceManager(StringTable.LookupString(1819447687), typeof(Resources).Assembly);
        }
        return resourceMan;
    }

    internal static CultureInfo GetCulture()
    {
        return resourceCulture;
    }

    internal static void SetCulture(CultureInfo culture)
    {
        resourceCulture = culture;
    }
}
