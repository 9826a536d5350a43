// Stand-in for the Unity engine's AOT namespace, which src names in a using directive.
namespace AOT
{
	/// <summary>Marks a method that native code calls back.</summary>
	[System.AttributeUsage(System.AttributeTargets.Method)]
	public sealed class MonoPInvokeCallbackAttribute : System.Attribute
	{
		public MonoPInvokeCallbackAttribute(System.Type type) { }
	}
}
