using System;
using RDPWin.Business.Cryptography;
using RDPWin.Business.Interop;
using RDPWin.Business.Mstsc;
using RDPWin.Business.Putty;
using RDPWin.Business.Recording;
using RDPWin.Business.Validation;
using Unity;
using Unity.Lifetime;

namespace RDPWin.Business.IoC
{
    /// <summary>
    /// The program's one container: each interface is mapped to the class that implements it, and
    /// concrete classes such as the launchers are built without registration.
    /// </summary>
    internal static class IoC
    {
        private static readonly IUnityContainer Container = new UnityContainer()
            .RegisterType<ICommandLineProvider, CommandLineProvider>()
            .RegisterType<IQueryStringInfo, QueryStringInfo>()
            .RegisterType<IApplicationDeploymentProvider, ApplicationDeploymentProvider>()
            .RegisterType<IDownloadFileGroupProvider, DownloadFileGroupProvider>()
            .RegisterType<IServiceConfigurationReader, ServiceConfigurationReader>()
            .RegisterType<IConfigurationProvider, ConfigurationProvider>()
            // The launch's keys are fetched once and shared by everything that decrypts or encrypts.
            .RegisterType<IKeyManagement, KeyManagement>(new ContainerControlledLifetimeManager())
            .RegisterType<IKeyProvider, KeyProvider>()
            .RegisterType<IRSACryptoServiceProviderWrapper, RSACryptoServiceProviderWrapper>()
            .RegisterType<IDpApiEncryption, DpApiEncryption>()
            .RegisterType<IFileNameCleaner, FileNameCleaner>()
            .RegisterType<IProcessManager, ProcessManager>()
            .RegisterType<IProcessStarter, ProcessStarter>()
            .RegisterType<IMstscConfigurationReader, MstscConfigurationReader>()
            .RegisterType<IMstscFileGenerator, MstscFileGenerator>()
            .RegisterType<IMstscFileWriter, MstscFileWriter>()
            .RegisterType<IMstscVersionProvider, MstscVersionProvider>()
            .RegisterType<ITextWriterProvider, TextWriterProvider>()
            .RegisterType<IUseAdminSwitchDecider, UseAdminSwitchDecider>()
            .RegisterType<IPuttyConfigurationReader, PuttyConfigurationReader>()
            .RegisterType<INamedPipeServer, NamedPipeServer>()
            .RegisterType<IPuttyKeyFileWriter, PuttyKeyFileWriter>()
            .RegisterType<IInteropProvider, InteropProvider>()
            .RegisterType<IProcessWindowRecorder, ProcessWindowRecorder>()
            .RegisterType<ISnapshotProvider, SnapshotProvider>()
            .RegisterType<ISnapshotPersistor, SnapshotPersistor>()
            .RegisterType<IFileStreamProvider, FileStreamProvider>()
            .RegisterType<IImageUploader, ImageUploader>()
            .RegisterType<IWatchDogMonitor, WatchDogMonitor>()
            .RegisterFactory<ServiceConfiguration>(
                container => container.Resolve<IServiceConfigurationReader>().CreateConfiguration(container.Resolve<IQueryStringInfo>()),
                new ContainerControlledLifetimeManager());

        public static T Resolve<T>()
        {
            return Container.Resolve<T>();
        }

        public static object Resolve(Type type)
        {
            return Container.Resolve(type);
        }
    }
}
