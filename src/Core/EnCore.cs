using System;

namespace EnCore;

public interface IStringSerializer
{
    string Serialize(object obj);
    T Deserialize<T>(string value);
    object Deserialize(string value, Type type);
}

public abstract class Module
{
    public abstract void RegisterServices(ICompositionBatch batch);
}

public interface ICompositionBatch
{
    void Register<T>(Func<T> factory);
}

/// <summary>
/// The app's batch: each registration is served by Service&lt;T&gt;.GetInstance(), which calls the
/// factory anew at every call.
/// </summary>
public class CompositionBatch : ICompositionBatch
{
    public void Register<T>(Func<T> factory)
    {
        Service<T>.Factory = factory;
    }
}

public static class Service<T>
{
    internal static Func<T> Factory;

    public static T GetInstance()
    {
        return Factory();
    }
}
