// Stand-in for the ServiceStack v3 service-host attributes and request markers (ServiceStack.ServiceHost),
// which no package serves. The routes are metadata only here: no host reads them.
using System;

namespace ServiceStack.ServiceHost
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class RouteAttribute : Attribute
    {
        public RouteAttribute(string path, string verbs)
        {
            Path = path;
            Verbs = verbs;
        }

        public string Path { get; set; }

        public string Verbs { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ApiAttribute : Attribute
    {
        public ApiAttribute(string description)
        {
            Description = description;
        }

        public string Description { get; set; }
    }

    /// <summary>
    /// Marks a request whose response is a T.
    /// </summary>
    public interface IReturn<T>
    {
    }

    /// <summary>
    /// Marks a request that returns nothing.
    /// </summary>
    public interface IReturnVoid
    {
    }
}
