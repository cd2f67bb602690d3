// Stand-in for UnityEngine core types that DOTween's shortcuts need and the core stand-in lacks yet (the lead merges).
namespace UnityEngine
{
    public class Material : Object
    {
        public Color color { get; set; } = Color.white;
    }
}
