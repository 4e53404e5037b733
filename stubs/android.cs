// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject). There is no Java here:
// each call is written on standard output with its arguments, so a share can be followed.
using System;

namespace UnityEngine {
	public class AndroidJavaObject {
		protected string className;
		public AndroidJavaObject (string className, params object[] args) {
			this.className = className;
		}
		public override string ToString () {
			return className;
		}
		protected T Answer<T> (string member, object[] args) {
			Console.WriteLine (className + "." + member + " (" + string.Join (", ", args) + ")");
			return (T) (typeof (T) == typeof (string) ? (object) (className + "." + member) : new AndroidJavaObject (className + "." + member));
		}
		public void Call (string methodName, params object[] args) {
			Answer<AndroidJavaObject> (methodName, args);
		}
		public T Call<T> (string methodName, params object[] args) {
			return Answer<T> (methodName, args);
		}
		public T GetStatic<T> (string fieldName) {
			return Answer<T> (fieldName, new object[0]);
		}
		public T CallStatic<T> (string methodName, params object[] args) {
			return Answer<T> (methodName, args);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) : base (className) {
		}
	}
}
