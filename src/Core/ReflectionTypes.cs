using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace EnCore.Trimming;

public static class ReflectionTypes
{
    static readonly HashSet<Type> Types = new HashSet<Type>();

    /// <summary>
    /// The annotation keeps all members of the type in a trimmed app, for sqlite-net to read them.
    /// </summary>
    public static void Register([DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.All)] Type type)
    {
        Types.Add(type);
    }
}
