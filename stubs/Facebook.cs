// Stand-in for the pieces of the Facebook SDK for Unity that src/Facebook's loaders use; the SDK
// can't be had here. Written from the loaders' calls: a loader hands FB its implementation, a
// component of the scene made through FBComponentFactory. See README.md.
using System;
using System.Linq;
using UnityEngine;

namespace Facebook.MiniJSON { }

namespace Facebook
{
	public interface IFacebook { }

	public enum IfNotExist { AddNew, ReturnNull }

	public class AndroidFacebook : MonoBehaviour, IFacebook { }
	public class EditorFacebook : MonoBehaviour, IFacebook { }
	public class CanvasFacebook : MonoBehaviour, IFacebook { }

	// Keeps the SDK's components on one object of the scene.
	public static class FBComponentFactory
	{
		const string holder = "FacebookSDK";

		public static T GetComponent<T>(IfNotExist ifNotExist = IfNotExist.AddNew) where T : MonoBehaviour
		{
			return (T)GetComponent(typeof(T), ifNotExist);
		}

		internal static Component GetComponent(Type type, IfNotExist ifNotExist)
		{
			GameObject o = GameObject.Find(holder);
			if (!o) o = new GameObject(holder);
			Component c = o.GetComponent(type);
			if (!c && ifNotExist == IfNotExist.AddNew) c = o.AddComponent(type);
			return c;
		}
	}

	public sealed class FB
	{
		// The implementation the loader handed on.
		public static IFacebook FacebookImpl { get; private set; }

		public abstract class CompiledFacebookLoader : MonoBehaviour
		{
			protected abstract IFacebook fb { get; }

			void Start()
			{
				FacebookImpl = fb;
			}
		}

		// Nothing can be downloaded here, so the class named className is taken from the loaded types.
		public abstract class RemoteFacebookLoader : MonoBehaviour
		{
			protected abstract string className { get; }

			void Start()
			{
				Type type = GetType().Assembly.GetTypes().FirstOrDefault(t => t.Name == className && typeof(IFacebook).IsAssignableFrom(t));
				if (type == null) Debug.Log("Facebook: no class named " + className);
				else FacebookImpl = (IFacebook)FBComponentFactory.GetComponent(type, IfNotExist.AddNew);
			}
		}
	}
}
