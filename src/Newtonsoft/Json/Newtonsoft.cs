/*
 * Enums and a line-info interface in the Newtonsoft.Json namespace, with every enum member given
 * an explicit integer value.
 */
namespace Newtonsoft.Json
{
public enum ConstructorHandling 
    {
		Default = 0,
		AllowNonPublicDefaultConstructor = 1,
	}


/// <summary>
/// With Flags, IgnoreAndPopulate (3) equals Ignore | Populate (1 | 2), and Include (0) sets no bit
/// at all.
/// </summary>
[System.Flags]
public enum DefaultValueHandling 
    {
		Include = 0,
		Ignore = 1,
		Populate = 2,
		IgnoreAndPopulate = 3,
	}


public enum Formatting 
    {
		None = 0,
		Indented = 1,
	}


public interface IJsonLineInfo 
    {
		bool HasLineInfo();
		int LineNumber { get; }
		int LinePosition { get; }
	}


public enum MemberSerialization 
    {
		OptOut = 0,
		OptIn = 1,
	}


public enum MissingMemberHandling 
    {
		Ignore = 0,
		Error = 1,
	}


public enum NullValueHandling 
    {
		Include = 0,
		Ignore = 1,
	}


public enum ObjectCreationHandling 
    {
		Auto = 0,
		Reuse = 1,
		Replace = 2,
	}
}
