// Stand-in for the DOTween library: the game only names its namespace, which an assembly carries
// only with a type in it.
namespace DG.Tweening
{
	class DOTween
	{
	}
}
