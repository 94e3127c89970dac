/*
 * Holds one Ninject kernel, registers the application's services on it, and hands out instances
 * from it; InitDi must run before Resolve or Container is used.
 */
using Ninject;
using Dalrenex.Data;
using Dalrenex.Logic;
using Dalrenex.Transport;

namespace Dalrenex.Backend
{
    /// <summary>
    /// Dependency Injection - module for Ninject
    /// </summary>
    public static class Di
    {
        private static IKernel _kernel;
        public static void InitDi(IKernel kernel)
        {
            _kernel = kernel;
            // Each binding uses singleton scope, so every resolve of the same type from this
            // kernel returns one shared instance.
            _kernel.Bind<DeviceStatus>().To<DeviceStatus>().InSingletonScope();
            _kernel.Bind<IClassLogic>().To<ClassLogic>().InSingletonScope();
            _kernel.Bind<PathManager>().To<PathManager>().InSingletonScope();
            _kernel.Bind<IMetadataProvider>().To<MetadataProvider>().InSingletonScope();
            _kernel.Bind<IStudentDataProvider>().To<DatabaseStudentDataProvider>().InSingletonScope();
        }

        public static T Resolve<T>()
        {
            return _kernel.Get<T>();
        }

        public static IKernel Container
        {
            get
            {
                // Throws NotImplementedException instead of returning null when InitDi has not yet
                // stored a kernel.
                if (_kernel == null)
                {
                    throw new System.NotImplementedException();
                }
                return _kernel;
            }
        }
    }
}
