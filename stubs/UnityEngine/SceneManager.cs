// Stand-in for Unity's scene loading (UnityEngine.SceneManagement): loading ends the current
// scene's objects and names the new scene; the host program then builds it.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		static Scene active;

		public static Scene GetActiveScene() => active;

		public static void LoadScene(string sceneName)
		{
			foreach (GameObject gameObject in GameObject.scene)
			{
				gameObject.destroyed = true;
				foreach (Component component in gameObject.components)
				{
					component.destroyed = true;
					if (component is MonoBehaviour behaviour && behaviour.awoken)
					{
						PlayerLoop.Call(behaviour, "OnDestroy", null);
					}
				}
			}
			GameObject.scene.Clear();
			PlayerLoop.tasks.Clear();
			active = new Scene { name = sceneName };
		}
	}
}
