// The adapter's strings (Resources.SPFMMSResources) under the other names its callers use.
namespace SPF.Resources
{
    internal class SPFMMSResources : global::Resources.SPFMMSResources { }
}

namespace SPFMMSAdapter.Resources
{
    internal class SPFMMSResources : global::Resources.SPFMMSResources { }
}

namespace RENVATEC.Resources
{
    internal class SPFMMSResources : global::Resources.SPFMMSResources { }
}
