// Stand-in for the DOTween tween engine: the game only initializes it.
namespace DG.Tweening
{
    public static class DOTween
    {
        public static void Init()
        {
        }
    }
}
