//Stand-in for Unity 4's math types: Vector3, Quaternion, Mathf, Color, Rect and Random
using System;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float _X, float _Y, float _Z){
			x = _X;
			y = _Y;
			z = _Z;
		}

		public float magnitude { get { return Mathf.Sqrt(x * x + y * y + z * z); } }

		public void Normalize(){
			float Length = magnitude;
			this = Length > 1E-05f ? this * (1 / Length) : new Vector3();
		}

		public static Vector3 Lerp(Vector3 _From, Vector3 _To, float _T){
			return _From + (_To - _From) * Mathf.Clamp01(_T);
		}

		public static Vector3 operator +(Vector3 _A, Vector3 _B){ return new Vector3(_A.x + _B.x, _A.y + _B.y, _A.z + _B.z); }
		public static Vector3 operator -(Vector3 _A, Vector3 _B){ return new Vector3(_A.x - _B.x, _A.y - _B.y, _A.z - _B.z); }
		public static Vector3 operator *(Vector3 _A, float _Scale){ return new Vector3(_A.x * _Scale, _A.y * _Scale, _A.z * _Scale); }

		//Equal within Unity's tolerance
		public static bool operator ==(Vector3 _A, Vector3 _B){ Vector3 Gap = _A - _B; return Gap.x * Gap.x + Gap.y * Gap.y + Gap.z * Gap.z < 1E-10f; }
		public static bool operator !=(Vector3 _A, Vector3 _B){ return !(_A == _B); }
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion(float _X, float _Y, float _Z, float _W){
			x = _X;
			y = _Y;
			z = _Z;
			w = _W;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		//Turns about z, then x, then y, as Unity does
		public static Quaternion Euler(Vector3 _Angles){
			return Turn(new Vector3(0, 1, 0), _Angles.y) * Turn(new Vector3(1, 0, 0), _Angles.x) * Turn(new Vector3(0, 0, 1), _Angles.z);
		}

		static Quaternion Turn(Vector3 _Axis, float _Degrees){
			float Half = _Degrees * Mathf.PI / 360;
			return new Quaternion(_Axis.x * Mathf.Sin(Half), _Axis.y * Mathf.Sin(Half), _Axis.z * Mathf.Sin(Half), Mathf.Cos(Half));
		}

		public static Quaternion Slerp(Quaternion _From, Quaternion _To, float _T){
			_T = Mathf.Clamp01(_T);
			float Dot = _From.x * _To.x + _From.y * _To.y + _From.z * _To.z + _From.w * _To.w;
			//Take the short way round
			float Sign = Dot < 0 ? -1 : 1;
			float Angle = (float)Math.Acos(Mathf.Clamp01(Dot * Sign));
			float FromWeight = 1 - _T, ToWeight = _T;
			if(Angle > 1E-04f){
				FromWeight = Mathf.Sin((1 - _T) * Angle) / Mathf.Sin(Angle);
				ToWeight = Mathf.Sin(_T * Angle) / Mathf.Sin(Angle);
			}
			ToWeight *= Sign;
			return new Quaternion(_From.x * FromWeight + _To.x * ToWeight, _From.y * FromWeight + _To.y * ToWeight,
				_From.z * FromWeight + _To.z * ToWeight, _From.w * FromWeight + _To.w * ToWeight).Normalized();
		}

		public static Quaternion Inverse(Quaternion _Rotation){
			return new Quaternion(-_Rotation.x, -_Rotation.y, -_Rotation.z, _Rotation.w);
		}

		//Unit length, and identity for a zero quaternion
		internal Quaternion Normalized(){
			float Length = Mathf.Sqrt(x * x + y * y + z * z + w * w);
			return Length < 1E-05f ? identity : new Quaternion(x / Length, y / Length, z / Length, w / Length);
		}

		public static Quaternion operator *(Quaternion _A, Quaternion _B){
			return new Quaternion(_A.w * _B.x + _A.x * _B.w + _A.y * _B.z - _A.z * _B.y,
				_A.w * _B.y - _A.x * _B.z + _A.y * _B.w + _A.z * _B.x,
				_A.w * _B.z + _A.x * _B.y - _A.y * _B.x + _A.z * _B.w,
				_A.w * _B.w - _A.x * _B.x - _A.y * _B.y - _A.z * _B.z);
		}

		public static Vector3 operator *(Quaternion _Rotation, Vector3 _Point){
			Quaternion Turned = _Rotation * new Quaternion(_Point.x, _Point.y, _Point.z, 0) * Inverse(_Rotation);
			return new Vector3(Turned.x, Turned.y, Turned.z);
		}
	}

	public static class Mathf {
		public const float PI = (float)Math.PI;

		public static float Sqrt(float _Value){ return (float)Math.Sqrt(_Value); }
		public static float Pow(float _Value, float _Power){ return (float)Math.Pow(_Value, _Power); }
		public static float Sin(float _Angle){ return (float)Math.Sin(_Angle); }
		public static float Cos(float _Angle){ return (float)Math.Cos(_Angle); }
		public static float Atan(float _Value){ return (float)Math.Atan(_Value); }
		public static float Atan2(float _Y, float _X){ return (float)Math.Atan2(_Y, _X); }
		public static int CeilToInt(float _Value){ return (int)Math.Ceiling(_Value); }
		public static float Clamp(float _Value, float _Min, float _Max){ return Math.Min(Math.Max(_Value, _Min), _Max); }
		public static float Clamp01(float _Value){ return Clamp(_Value, 0, 1); }
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float _R, float _G, float _B, float _A){
			r = _R;
			g = _G;
			b = _B;
			a = _A;
		}

		public static Color white { get { return new Color(1, 1, 1, 1); } }

		public static Color Lerp(Color _From, Color _To, float _T){
			_T = Mathf.Clamp01(_T);
			return new Color(_From.r + (_To.r - _From.r) * _T, _From.g + (_To.g - _From.g) * _T, _From.b + (_To.b - _From.b) * _T, _From.a + (_To.a - _From.a) * _T);
		}

		public static bool operator ==(Color _A, Color _B){ return _A.r == _B.r && _A.g == _B.g && _A.b == _B.b && _A.a == _B.a; }
		public static bool operator !=(Color _A, Color _B){ return !(_A == _B); }
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float _X, float _Y, float _Width, float _Height){
			x = _X;
			y = _Y;
			width = _Width;
			height = _Height;
		}
	}

	//Seeded by the player or a test so runs repeat
	public static class Random {
		/// <summary>
		/// Starts from a fixed seed of 0, so every run gives the same numbers unless seed is set;
		/// Unity instead seeds its generator differently at each start.
		/// </summary>
		static System.Random Source = new System.Random(0);

		public static int seed { set { Source = new System.Random(value); } }
		/// <summary>
		/// Comes from NextDouble, so it never reaches 1, unlike Unity's Random.value, whose range
		/// includes 1.
		/// </summary>
		public static float value { get { return (float)Source.NextDouble(); } }

		public static int Range(int _Min, int _Max){
			return Source.Next(_Min, _Max);
		}

		//Uniform over all rotations
		public static Quaternion rotation {
			get {
				float Split = value, First = value * 2 * Mathf.PI, Second = value * 2 * Mathf.PI;
				return new Quaternion(Mathf.Sqrt(1 - Split) * Mathf.Sin(First), Mathf.Sqrt(1 - Split) * Mathf.Cos(First), Mathf.Sqrt(Split) * Mathf.Sin(Second), Mathf.Sqrt(Split) * Mathf.Cos(Second));
			}
		}
	}
}
