/*
 * Lazily creates one instance of a plain class T through reflection. The first access looks for a
 * non-public constructor with no parameters and invokes it, throwing when T has none. Public
 * constructors are not searched, so T must declare a non-public parameterless constructor. Later
 * accesses return the cached instance under a lock.
 */
using System;
using System.Reflection;

public class Singleton<T> where T : Singleton<T>
{
    private static object lockItem = new object();
    private static T instance;
    public static T Instance
    {
        get
        {
            lock (lockItem)
            {
                if (instance == null)
                {
                    ConstructorInfo[] cons = typeof(T).GetConstructors(BindingFlags.Instance | BindingFlags.NonPublic);
                    ConstructorInfo con = Array.Find(cons, (ConstructorInfo c) => { return c.GetParameters().Length == 0; });
                    if (con == null)
                    {
                        throw new Exception(typeof(T).Name + "必须含有私有无参构造函数");
                    }
                    instance = con.Invoke(null) as T;
                }
                return instance;
            }
        }
    }
}
