// Stand-in for the Facebook SDK for Unity (a sign-in and sharing service, not rebuilt):
// FB.Init runs the project's IOSFacebookLoader, Login logs in, Feed logs what it would post.
using System;
using System.Collections.Generic;
using UnityEngine;
using Facebook;

public class FBResult {
	public string Text;

	public FBResult(string text) {
		Text = text;
	}
}

public static class FB {
	private static IFacebook _facebook;
	private static Action _onInitComplete;

	public static bool IsLoggedIn { get { return _facebook != null && _facebook.IsLoggedIn; } }

	public static void Init(Action onInitComplete) {
		_onInitComplete = onInitComplete;
		GameObject loader = new GameObject("FacebookLoader");
		UnityEngine.Object.DontDestroyOnLoad(loader);
		loader.AddComponent<IOSFacebookLoader>();
	}

	public static void Login(string scope = "", FacebookDelegate callback = null) {
		_facebook.Login(scope, callback);
	}

	public static void Feed(string toId = "", string link = "", string linkName = "", string linkCaption = "", string linkDescription = "",
			string picture = "", string mediaSource = "", string actionName = "", string actionLink = "", string reference = "",
			Dictionary<string, string[]> properties = null, FacebookDelegate callback = null) {
		// Only link, name, caption, picture and callback are passed on. The other arguments, such
		// as toId, linkDescription and properties, are ignored here, while the real SDK sends them
		// with the post.
		_facebook.Feed(link, linkName, linkCaption, picture, callback);
	}

	public abstract class CompiledFacebookLoader : MonoBehaviour {
		protected abstract IFacebook fb { get; }

		void Start() {
			_facebook = fb;
			_onInitComplete();
			Destroy(gameObject);
		}
	}
}

namespace Facebook {
	public delegate void FacebookDelegate(FBResult result);

	public enum IfNotExist { AddNew, ReturnNull }

	public interface IFacebook {
		bool IsLoggedIn { get; }
		void Login(string scope, FacebookDelegate callback);
		void Feed(string link, string linkName, string linkCaption, string picture, FacebookDelegate callback);
	}

	public static class FBComponentFactory {
		private static GameObject _manager;

		public static T GetComponent<T>(IfNotExist ifNotExist) where T : MonoBehaviour {
			if (_manager == null) {
				_manager = new GameObject("FacebookManager");
				UnityEngine.Object.DontDestroyOnLoad(_manager);
			}
			T component = _manager.GetComponent<T>();
			return component == null && ifNotExist == IfNotExist.AddNew ? _manager.AddComponent<T>() : component;
		}
	}

	public class IOSFacebook : MonoBehaviour, IFacebook {
		public bool IsLoggedIn { get; private set; }

		public void Login(string scope, FacebookDelegate callback) {
			// Logs in at once, with no sign-in dialog or network call as in the real SDK.
			IsLoggedIn = true;
			Debug.Log("Facebook: logged in (" + scope + ")");
			callback?.Invoke(new FBResult("logged in"));
		}

		public void Feed(string link, string linkName, string linkCaption, string picture, FacebookDelegate callback) {
			Debug.Log("Facebook: posted \"" + linkName + "\" " + linkCaption + " " + link);
			callback?.Invoke(new FBResult("posted"));
		}
	}
}
