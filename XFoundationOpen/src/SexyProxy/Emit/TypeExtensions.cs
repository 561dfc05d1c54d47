using System;
using System.Reflection;
using System.Reflection.Emit;
using System.Threading.Tasks;

namespace SexyProxy.Emit
{
public static class TypeExtensions {
    /// <summary>
    /// <para>Returns true if the type supplied extends Task<T>.</para>
    /// <para>https://stackoverflow.com/questions/5576371/differentiating-between-task-and-taskt</para>
    /// </summary>
    /// <param name="type">the Type to test</param>
    /// <returns></returns>
    public static bool IsTaskT(this Type type) {
        // Walks up the base types, so a subclass of Task<T> also counts. Plain Task, non-task
        // types and a null type return false.
        for (Type t = type; t != null; t = t.BaseType) {
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Task<>)) {
                return true;
            }
        }
        return false;
    }
    
    /// <summary>
    /// Return the generic type argument from the Task<T> supplied, throws if the type supplied is not a subclass of Task<T>
    /// </summary>
    /// <param name="type">the Type of Task<T></param>
    /// <returns></returns>
    /// <exception cref="Exception"></exception>
    public static Type GetTaskType(this Type type) {
        for (Type t = type; t != null; t = t.BaseType) {
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Task<>)) {
                // Returns the argument of the first Task<T> found going up, e.g. int for Task<int>
                // or for a class deriving from it.
                return t.GetGenericArguments()[0];
            }
        }
        // Reached for plain Task and other types. A null type throws NullReferenceException here
        // instead.
        throw new Exception("Type " + type.FullName + " is not an instance of Task<T>");
    }
}
}
