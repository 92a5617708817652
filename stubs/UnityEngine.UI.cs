// Stand-in for Unity's UI package (UnityEngine.UI) and the scene namespace
// (UnityEngine.SceneManagement): the state the scripts set, with no drawing.
namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text = ""; }
	public class Image : Behaviour { public float fillAmount = 1; }
	public class Scrollbar : Behaviour { public float size = 1; }
	public class Button : Behaviour { public bool interactable = true; }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager { }
}
