// Stand-in for Ninject, Ninject.Web.Common and Ninject's MVC package, which are not served here.
// The kernel builds a class through its largest constructor, resolving each parameter from its bindings.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Ninject
{
    public interface IKernel
    {
        Binding<T> Bind<T>();
        object Get(Type type);
    }

    public class StandardKernel : IKernel
    {
        internal readonly Dictionary<Type, Func<object>> bindings = new Dictionary<Type, Func<object>>();

        public Binding<T> Bind<T>() { return new Binding<T>(this); }

        public object Get(Type type)
        {
            Func<object> make;
            if (bindings.TryGetValue(type, out make)) return make();
            // An abstract type with no binding gives null in this stub, while Ninject throws an
            // ActivationException.
            if (type.IsAbstract) return null;
            var ctor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            return ctor.Invoke(ctor.GetParameters().Select(p => Get(p.ParameterType)).ToArray());
        }
    }

    public class Binding<T>
    {
        readonly StandardKernel kernel;
        public Binding(StandardKernel kernel) { this.kernel = kernel; }
        public void To<TImpl>() where TImpl : T { kernel.bindings[typeof(T)] = () => kernel.Get(typeof(TImpl)); }
        public void ToMethod(Func<IKernel, T> method) { kernel.bindings[typeof(T)] = () => method(kernel); }
    }
}

namespace Ninject.Web.Common
{
    public class Bootstrapper
    {
        static IKernel kernel;
        public IKernel Kernel { get { return kernel; } }

        public void Initialize(Func<IKernel> createKernel)
        {
            kernel = createKernel();
            DependencyResolver.SetResolver(t => kernel.Get(t), t => new object[0]);
        }

        /// <summary>
        /// ShutDown only drops the kernel here, while Ninject's Bootstrapper disposes it.
        /// </summary>
        public void ShutDown() { kernel = null; }
    }

    public class OnePerRequestHttpModule : IHttpModule
    {
        public virtual void Init(HttpApplication application) { }
        public void Dispose() { }
    }

    public class HttpApplicationInitializationHttpModule : OnePerRequestHttpModule { }

    public class NinjectHttpModule : OnePerRequestHttpModule
    {
        public override void Init(HttpApplication application)
        {
            ((IHttpModule)new Bootstrapper().Kernel.Get(typeof(IHttpModule))).Init(application);
        }
    }
}
