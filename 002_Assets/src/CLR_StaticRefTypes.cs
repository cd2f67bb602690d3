using UnityEngine;

// Scene scripts that only the CLR_StaticRef keep-alive lists name (ILRuntime demo scenes, the
// Bugly sample, scene helpers); nothing else in the project uses them.
public class HelloWorld : MonoBehaviour { }
public class CoroutineDemo : MonoBehaviour { }
public class DelegateDemo : MonoBehaviour { }
public class Inheritance : MonoBehaviour { }
public class LitJsonDemo : MonoBehaviour { }
public class MonoBehaviourDemo : MonoBehaviour { }
public class ReflectionDemo : MonoBehaviour { }
public class TestTemplate : MonoBehaviour { }
public class ValueTypeBindingDemo : MonoBehaviour { }
public class CLRRedirectionDemo : MonoBehaviour { }
public class Invocation : MonoBehaviour { }
public class StarFlickering_world : MonoBehaviour { }
public class PrefabLightmapData : MonoBehaviour { }
public class BuglyInit : MonoBehaviour { }

public class MonoBehaviourAdapter
{
    public class Adaptor : MonoBehaviour { }
}
