// Tools.cs imports this namespace and uses nothing from it.
namespace template { }
