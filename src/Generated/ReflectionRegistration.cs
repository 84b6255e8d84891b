/*
 * Registers the cache record type with ReflectionTypes when the module loads, before other code in
 * it runs.
 */
using System;
using EnCore.Trimming;

namespace EnCore.Generated;

/// <summary>
/// Generated reflection registration: EnCore.SqLiteLocalCache
/// </summary>
internal static class ReflectionRegistration
{
    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void Initialize()
    {
        // Classes: ObjectCacheDTO
        ReflectionTypes.Register(System.Type.GetType("EnCore.SqLiteLocalCache.ObjectCacheDTO, EnCore.SqLiteLocalCache", throwOnError: true));
    }
}
