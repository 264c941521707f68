// Stand-in for the namespace UnityEngine.UI, which several scripts import but none uses.
namespace UnityEngine.UI {
	class Placeholder {}
}
