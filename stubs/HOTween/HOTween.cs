// Stand-in for Holoville's HOTween: the game only names its namespace (ITownClickable.cs) and starts no tween.
namespace Holoville.HOTween
{
}
