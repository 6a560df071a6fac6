// Stand-in for UnityEngine's attributes (inspector, networking) - markers only.
using System;

namespace UnityEngine
{
	public class SerializeField : Attribute { }
	public class HideInInspector : Attribute { }
	public class RPC : Attribute { }
	public class ExecuteInEditMode : Attribute { }
	public class DisallowMultipleComponent : Attribute { }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	public class RequireComponent : Attribute { public RequireComponent(Type t) { } public RequireComponent(Type t, Type t2) { } }
	public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	public class ContextMenu : Attribute { public ContextMenu(string name) { } }
}
