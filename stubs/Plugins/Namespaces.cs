// Stand-in for namespaces that the game's scripts only name in a `using`: the EasyMobile and
// DOTween plug-ins, and two engine namespaces whose members the scripts never call.
namespace EasyMobile { }
namespace DG.Tweening { }
namespace UnityEngine.Networking { }
namespace UnityEngine.EventSystems { }
