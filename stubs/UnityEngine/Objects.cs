// Stand-in for the Unity engine (not Unity's code): objects, the transform hierarchy, components,
// Instantiate/Destroy and messages. Rendering, physics, audio and animation only hold their state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum HideFlags { None, DontSave }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum Space { World, Self }

	public class Object
	{
		internal bool destroyed;
		public string name;
		public HideFlags hideFlags;

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static Object Instantiate(Object original) { return Instantiate(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Instantiate(original, (Vector3?)position, rotation); }

		static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : original as GameObject;
			// Any object other than a GameObject or component is copied shallowly here and keeps
			// its name; Unity gives the copy the original's name plus "(Clone)".
			if (source == null) return (Object)original.MemberwiseClone();
			GameObject copy = source.CloneHierarchy(null, new Dictionary<object, object>());
			copy.name = source.name + "(Clone)";
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			Engine.Adopt(copy);
			return original is Component ? (Object)copy.GetComponent(original.GetType()) : copy;
		}

		public static void Destroy(Object obj) { Engine.Destroy(obj); }
		/// <summary>
		/// Only this object's own flag is set here: Unity also destroys a GameObject's components
		/// and children and runs their OnDestroy, which this stub does not do.
		/// </summary>
		public static void DestroyImmediate(Object obj) { if (obj) obj.destroyed = true; }
		public static void DontDestroyOnLoad(Object obj) { Engine.KeepOnLoad(obj); }
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		/// <summary>False for a prefab that the host registered with Resources: it is never run.</summary>
		internal bool inScene;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Engine.AddToScene(this);
			foreach (Type t in types) AddComponent(t);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public void SetActive(bool value) { activeSelf = value; if (value) Engine.Wake(); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Engine.Wake();
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }
		public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }

		public Component[] GetComponentsInChildren(Type type)
		{
			List<Component> found = new List<Component>();
			CollectChildren(type, found);
			return found.ToArray();
		}

		void CollectChildren(Type type, List<Component> found)
		{
			// Components on inactive children and components already marked destroyed are gathered
			// too, whereas Unity by default leaves out inactive children.
			found.AddRange(components.Where(c => type.IsInstanceOfType(c)));
			foreach (Transform child in transform) child.gameObject.CollectChildren(type, found);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && Engine.Call(c, methodName, value)) received = true;
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string path) { return Engine.Find(path); }

		/// <summary>Copies the object, its components and children; references inside the copied
		/// hierarchy are pointed at the copies, as Unity's Instantiate does.</summary>
		internal GameObject CloneHierarchy(Transform parent, Dictionary<object, object> map)
		{
			GameObject copy = (GameObject)MemberwiseClone();
			map[this] = copy;
			copy.SetComponents(components, map);
			copy.transform.parentField = parent;
			copy.transform.children.Clear();
			foreach (Transform child in transform)
				copy.transform.children.Add(child.gameObject.CloneHierarchy(copy.transform, map).transform);
			if (parent == null) copy.Remap(map);
			return copy;
		}

		void SetComponents(List<Component> source, Dictionary<object, object> map)
		{
			components = new List<Component>();
			foreach (Component c in source)
			{
				Component k = c.CloneFor(this);
				map[c] = k;
				components.Add(k);
			}
		}

		void Remap(Dictionary<object, object> map)
		{
			foreach (Component c in components)
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object v = f.GetValue(c);
						object mapped;
						if (v != null && !f.FieldType.IsValueType && map.TryGetValue(v, out mapped)) f.SetValue(c, mapped);
					}
			foreach (Transform child in transform) child.gameObject.Remap(map);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public new string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public Animation animation { get { return gameObject.GetComponent<Animation>(); } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
		public Camera camera { get { return gameObject.GetComponent<Camera>(); } }
		public NetworkView networkView { get { return gameObject.GetComponent<NetworkView>(); } }
		public GUITexture guiTexture { get { return gameObject.GetComponent<GUITexture>(); } }
		public ParticleEmitter particleEmitter { get { return gameObject.GetComponent<ParticleEmitter>(); } }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }

		internal virtual Component CloneFor(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentField;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal override Component CloneFor(GameObject owner)
		{
			Transform t = (Transform)base.CloneFor(owner);
			t.children = new List<Transform>();
			return t;
		}

		public Transform parent
		{
			get { return parentField; }
			set
			{
				Vector3 p = position; Quaternion r = rotation;
				if (parentField != null) parentField.children.Remove(this);
				parentField = value;
				if (value != null) value.children.Add(this);
				position = p; rotation = r;
			}
		}

		public Transform root { get { return parentField == null ? this : parentField.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public Transform FindChild(string name) { return Find(name); }
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.gameObject.name == part && !c.gameObject.destroyed);
				if (t == null) return null;
			}
			return t;
		}
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		public Vector3 position
		{
			// Parent scale plays no part in this stub's world position, unlike Unity, where a
			// parent's scale stretches its child's local offset.
			get { return parentField == null ? localPosition : parentField.position + parentField.rotation * localPosition; }
			set { localPosition = parentField == null ? value : Inverse(parentField.rotation) * (value - parentField.position); }
		}

		public Quaternion rotation
		{
			get { return parentField == null ? localRotation : parentField.rotation * localRotation; }
			set { localRotation = parentField == null ? value : Inverse(parentField.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }

		static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		public void Translate(Vector3 translation, Space relativeTo)
		{
			position = position + (relativeTo == Space.World ? translation : rotation * translation);
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 point) { rotation = Quaternion.LookRotation(point - position); }
	}

	public class Behaviour : Component
	{
		bool enabledField = true;
		public bool enabled
		{
			get { return enabledField; }
			// OnEnable and OnDisable run here even when the GameObject is inactive, whereas Unity
			// calls them only while the object is active in the hierarchy.
			set { if (enabledField != value) { enabledField = value; if (this is MonoBehaviour) Engine.Call(this, value ? "OnEnable" : "OnDisable", null); } }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public bool useGUILayout = true;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time); }
	}

	public class Coroutine { }

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// Components whose engine work (sound, animation, rendering, physics) is not rebuilt: they keep
	// the state that the scripts set and read.
	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		/// <summary>
		/// No clip is played here, so isPlaying stays true until Stop is called, whereas in Unity
		/// it turns false when the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1;
	}

	public class Animation : Behaviour, IEnumerable
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string playing;
		/// <summary>A clip that the model does not have yet is added on first use.</summary>
		public AnimationState this[string clip]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(clip, out s)) states[clip] = s = new AnimationState { name = clip };
				return s;
			}
		}
		public void Play(string clip) { playing = this[clip].name; }
		/// <summary>
		/// There is no fade here: the clip switches at once, unlike Unity, which blends from the
		/// old clip to the new one over time.
		/// </summary>
		public void CrossFade(string clip) { Play(clip); }
		public IEnumerator GetEnumerator() { return states.Values.ToList().GetEnumerator(); }
		internal override Component CloneFor(GameObject owner)
		{
			Animation a = (Animation)base.CloneFor(owner);
			a.states = new Dictionary<string, AnimationState>();
			foreach (AnimationState s in states.Values) a[s.name].speed = s.speed;
			return a;
		}
	}

	public class Shader : Object
	{
		/// <summary>
		/// Any name yields a new shader here, whereas Unity returns null for a shader it cannot
		/// find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Shader shader;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = { new Material() };
		public Material material { get { return materials[0]; } set { materials[0] = value; } }
		internal override Component CloneFor(GameObject owner)
		{
			Renderer r = (Renderer)base.CloneFor(owner);
			r.materials = materials.Select(m => new Material { mainTexture = m.mainTexture, shader = m.shader }).ToArray();
			return r;
		}
	}

	public class SkinnedMeshRenderer : Renderer { }
	public class Camera : Behaviour { }
	public class Rigidbody : Component { public bool freezeRotation; }
	public class Collider : Component { }
	public class Collision { public GameObject gameObject; }
	public class ParticleEmitter : Component { public bool emit; }

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public int mipmapCount = 1;
		Color[] pixels = new Color[0];
		/// <summary>
		/// The mip argument is ignored here: the texture holds only what SetPixels last stored, an
		/// empty array at first, rather than width times height pixels as in Unity.
		/// </summary>
		public Color[] GetPixels(int mip) { return (Color[])pixels.Clone(); }
		public void SetPixels(Color[] colors, int mip) { pixels = (Color[])colors.Clone(); }
		public void Apply(bool updateMipmaps) { }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices;
		public int[] triangles;
		public Vector2[] uv;
		public Vector2[] uv2;
	}

	public class Font : Object { }

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
		/// <summary>
		/// Only pixelInset is tested here, whereas Unity also offsets the rect by the transform's
		/// position in screen space.
		/// </summary>
		public bool HitTest(Vector3 screenPosition) { return enabled && pixelInset.Contains(screenPosition); }
	}
}
