// Stand-ins for namespaces that the scripts import and do not use: DOTween, Tapjoy, Master Audio
// and Unity's UI.
namespace DG.Tweening { }
namespace Tapjoy { }
namespace DarkTonic.MasterAudio { }
namespace UnityEngine.UI { }
