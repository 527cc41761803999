// Stand-in for DOTween's namespace: rooms 20 to 23 write `using DG.Tweening;` and call nothing from it.
namespace DG.Tweening
{
	internal class Namespace { }
}
