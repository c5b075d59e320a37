// Stand-in for DOTween (DG.Tweening): the game only imports the namespace and never tweens; a namespace
// seen from another assembly needs one public type, so this empty class is all there is.
namespace DG.Tweening
{
    /// <summary>
    /// Empty here, unlike the DOTween class.
    /// </summary>
    public static class DOTween
    {
    }
}
