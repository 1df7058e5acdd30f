// Stand-in for DOTween (DG.Tweening), not the package: the scripts only import the namespace, so it
// is declared and holds nothing.
namespace DG.Tweening {
}
