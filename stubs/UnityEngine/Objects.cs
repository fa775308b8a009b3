//Stand-in for Unity 4's scene objects: GameObject, its components, prefabs and destruction
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		internal bool Destroyed;
		public string name;

		//A destroyed object compares equal to null, as in Unity
		static bool IsNull(Object _Object){
			return ReferenceEquals(_Object, null) || _Object.Destroyed;
		}

		public static bool operator ==(Object _A, Object _B){ return ReferenceEquals(_A, _B) || IsNull(_A) && IsNull(_B); }
		public static bool operator !=(Object _A, Object _B){ return !(_A == _B); }
		public static implicit operator bool(Object _Object){ return !IsNull(_Object); }

		//Builds a fresh copy of a prefab in the scene
		public static Object Instantiate(Object _Original, Vector3 _Position, Quaternion _Rotation){
			Prefab Original = (Prefab)_Original;
			GameObject Copy = new GameObject(Original.name + "(Clone)");
			Original.Build(Copy);
			Copy.transform.position = _Position;
			Copy.transform.rotation = _Rotation;
			return Copy;
		}

		//Takes effect at the end of the frame
		public static void Destroy(GameObject _Object){
			Engine.ToDestroy.Add(_Object);
		}

		internal void CheckAlive(){
			if(Destroyed){
				throw new MissingReferenceException("The object of type '" + GetType().Name + "' has been destroyed but you are still trying to access it.");
			}
		}
	}

	public class MissingReferenceException : Exception {
		public MissingReferenceException(string _Message) : base(_Message){}
	}

	//A prefab registered with Resources, built anew by each Instantiate
	class Prefab : Object {
		internal Action<GameObject> Build;
	}

	public static class Resources {
		//Prefab builders by path, registered by the player
		public static Dictionary<string, Action<GameObject>> Prefabs = new Dictionary<string, Action<GameObject>>();

		public static Object Load(string _Path, Type _Type){
			return new Prefab { name = _Path.Substring(_Path.LastIndexOf('/') + 1), Build = Prefabs[_Path] };
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		internal List<Component> Components = new List<Component>();

		public GameObject(string _Name){
			name = _Name;
			Engine.Objects.Add(this);
			AddComponent<Transform>();
		}

		public Transform transform { get { CheckAlive(); return (Transform)Components[0]; } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		//Awake is sent as soon as a component is added
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string _Type){ return AddComponent(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(_Type)).First(t => t != null)); }

		Component AddComponent(Type _Type){
			Component Added = (Component)Activator.CreateInstance(_Type);
			Added.Owner = this;
			Components.Add(Added);
			Engine.Send(Added, "Awake");
			return Added;
		}

		public T GetComponent<T>() where T : Component { return Components.OfType<T>().FirstOrDefault(); }

		//Itself first, then its children in order
		public T[] GetComponentsInChildren<T>() where T : Component {
			return Components.OfType<T>().Concat(transform.Children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
		}
	}

	public class Component : Object {
		internal GameObject Owner;
		internal bool Started;

		public GameObject gameObject { get { CheckAlive(); return Owner; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public ParticleSystem particleSystem { get { return gameObject.particleSystem; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }

		//Itself first, then up through its parents
		public T GetComponentInParent<T>() where T : Component {
			T Found = GetComponent<T>();
			return Found != null || transform.parent == null ? Found : transform.parent.GetComponentInParent<T>();
		}
	}

	public class Behaviour : Component {}

	public class MonoBehaviour : Behaviour {}

	public class Transform : Component {
		Vector3 LocalPosition;
		Quaternion LocalRotation = Quaternion.identity;
		Transform Parent;
		internal List<Transform> Children = new List<Transform>();
		public Vector3 localScale = new Vector3(1, 1, 1);

		//Children follow their parent's moves and turns
		public Vector3 position {
			get { return Parent == null ? LocalPosition : Parent.position + Parent.rotation * LocalPosition; }
			set { LocalPosition = Parent == null ? value : Quaternion.Inverse(Parent.rotation) * (value - Parent.position); }
		}

		public Quaternion rotation {
			get { return Parent == null ? LocalRotation : Parent.rotation * LocalRotation; }
			set { LocalRotation = Parent == null ? value.Normalized() : Quaternion.Inverse(Parent.rotation) * value.Normalized(); }
		}

		//Setting the parent keeps the world position
		public Transform parent {
			get { return Parent; }
			set {
				Vector3 WorldPosition = position;
				Quaternion WorldRotation = rotation;
				if(Parent != null){
					Parent.Children.Remove(this);
				}
				Parent = value;
				if(value != null){
					value.Children.Add(this);
				}
				position = WorldPosition;
				rotation = WorldRotation;
			}
		}

		public Vector3 up { get { return rotation * new Vector3(0, 1, 0); } }
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5;
		public Rect rect = new Rect(0, 0, 1, 1);

		//The camera on the object tagged MainCamera
		public static Camera main { get { return Engine.Objects.Where(g => g.tag == "MainCamera").Select(g => g.camera).FirstOrDefault(); } }

		//Screen pixels to the world through the orthographic view
		public Vector3 ScreenToWorldPoint(Vector3 _Point){
			float Width = rect.width * Screen.width, Height = rect.height * Screen.height;
			Vector3 Centre = transform.position;
			return new Vector3(Centre.x + ((_Point.x - rect.x * Screen.width) / Width * 2 - 1) * orthographicSize * Width / Height,
				Centre.y + ((_Point.y - rect.y * Screen.height) / Height * 2 - 1) * orthographicSize, Centre.z + _Point.z);
		}
	}

	//Art is a blank placeholder: a renderer with nothing to draw
	public class Renderer : Component {
		public bool enabled = true;
	}

	//A circle in x and y, its radius scaled by localScale.x
	public class Collider : Component {
		public bool enabled = true;
		public float radius = 0.5f;
	}

	public class ParticleSystem : Component {
		public Color startColor = Color.white;
		public bool loop = true;
		const float Duration = 1;
		float PlayTime = -1;
		Particle[] Particles = new Particle[0];

		public bool isPlaying { get { return loop || PlayTime >= 0; } }
		public int particleCount { get { return Particles.Length; } }

		public void Play(){
			PlayTime = 0;
		}

		public int GetParticles(Particle[] _Particles){
			int Count = Math.Min(_Particles.Length, Particles.Length);
			Array.Copy(Particles, _Particles, Count);
			return Count;
		}

		public void SetParticles(Particle[] _Particles, int _Size){
			Particles = _Particles.Take(_Size).ToArray();
		}

		//A looping system keeps a few particles whose lifetimes run down and restart; a one-shot plays for its duration
		void Update(){
			if(loop && Particles.Length == 0){
				Particles = Enumerable.Range(1, 5).Select(i => new Particle { color = startColor, startLifetime = Duration, lifetime = Duration * i / 5 }).ToArray();
			}
			for(int i = 0; i < Particles.Length; i++){
				Particles[i].lifetime -= Time.deltaTime;
				if(Particles[i].lifetime <= 0){
					Particles[i].lifetime = Particles[i].startLifetime;
					Particles[i].color = startColor;
				}
			}
			if(PlayTime >= 0){
				PlayTime += Time.deltaTime;
				if(PlayTime >= Duration){
					PlayTime = -1;
				}
			}
		}

		public struct Particle {
			public Color color;
			public float startLifetime, lifetime;
		}
	}
}
