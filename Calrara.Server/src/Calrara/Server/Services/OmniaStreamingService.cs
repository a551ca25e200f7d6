using System;
using System.IO;
using System.ServiceModel;
using Calrara.Communication.Interop.Data;
using Calrara.Server.Util;

namespace Calrara.Server.Services
{
	/// <summary>
	/// Hosts the streaming contract (IStreamingContracts) the adapters reach with
	/// net.tcp://host:STREAMING_SERVICE_PORT/OmniaStreamingService/ : streamed transfer, no
	/// security, messages up to 2 GB, as the adapter's client (OmniaAdapter) binds it.
	/// </summary>
	internal class OmniaStreamingService : OmniaWatchableService
	{
		private ServiceHost host;
		private int port;

		public OmniaStreamingService()
		{
			this.ServiceName = "Omnia Streaming Service";
		}

		protected override void StartService()
		{
			port = int.Parse((string)OmniaRegistry.Instance.GetKey("Global Settings", "STREAMING_SERVICE_PORT", "8090"));

			NetTcpBinding binding = new NetTcpBinding();
			binding.Security.Mode = SecurityMode.None;
			binding.TransferMode = TransferMode.Streamed;
			binding.MaxReceivedMessageSize = 2147483647; // 2GB

			host = new ServiceHost(typeof(StreamingContracts), new Uri("net.tcp://localhost:" + port + "/OmniaStreamingService/"));
			host.AddServiceEndpoint(typeof(IStreamingContracts), binding, "");
			host.Open();
			Logger.Instance.Info(ServiceName + ": listening on port " + port);
		}

		protected override void StopService()
		{
			if (host != null)
			{
				host.Abort();
				host = null;
			}
		}

		public override string GetServiceCard()
		{
			return ServiceName + " is listening on port:" + port;
		}

		/// <summary>
		/// The streaming operation: streams the file named by its full path on the server.
		/// </summary>
		private class StreamingContracts : IStreamingContracts
		{
			public RemoteFileInfo GetRemoteFile(RemoteFileName fileName)
			{
				FileInfo file = new FileInfo(fileName.FileName);
				return new RemoteFileInfo { FileName = file.Name, Length = file.Length, FileByteStream = file.OpenRead() };
			}
		}
	}
}
