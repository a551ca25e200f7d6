/*
 * Serves the web administration pages with an embedded HTTP server. StartService reads the port
 * from the registry and maps folders and files from an http directory beside the entry assembly
 * into a virtual root. It adds a generated services page, enables basic authentication when a
 * users file exists, and starts the server; StopService stops it. Users are stored one per line as
 * a name and a password hash, read by LoadUsers and written by WriteUsers.
 */
namespace Calrara.Server.Services
{
    using MiniHttpd;
    using MiniHttpd.FileSystem;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.IO;
    using System.Reflection;

    class OmniaWebAdministrationService : OmniaWatchableService
    {
        // Methods
        public OmniaWebAdministrationService()
        {
            InitializeComponent();
        }

        protected override void StartService()
        {
            try
            {
                // if webport doesn't exits in registry, create it
                if (Util.OmniaRegistry.Instance.GetSection(this.ServiceName) == null)
                {
                    // The port is seeded only when the whole section is absent, so an existing
                    // section must already hold webport for the cast below to succeed.
                    Util.OmniaRegistry.Instance.WriteSection(this.ServiceName);
                    Util.OmniaRegistry.Instance.WriteKey(this.ServiceName, "webport", 8084);
                }

                int port = (Int32)Util.OmniaRegistry.Instance.GetKey(this.ServiceName, "webport");

                string dirSep = Path.DirectorySeparatorChar.ToString();
                // Paths are built from the directory of the entry executable, not the working
                // directory.
                string webrootpath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirSep + "http";
                Util.Logger.Instance.Info(this.ServiceName + ": try to listen on port: " + port);

                Util.Logger.Instance.Info(this.ServiceName + ": webserver root path [" + webrootpath + "]");


                server = new HttpWebServer(port);
                VirtualDirectory root = new VirtualDirectory();

                server.Root = root;
                // Only these four folders, the two HTML files and the 'pages' folder are mapped
                // into the root; nothing else in the http directory is added.
                root.AddDirectory(new DriveDirectory(webrootpath + dirSep + "css", root));
                root.AddDirectory(new DriveDirectory(webrootpath + dirSep + "scripts", root));
                root.AddDirectory(new DriveDirectory(webrootpath + dirSep + "images", root));
                root.AddDirectory(new DriveDirectory(webrootpath + dirSep + "extjs341", root));
                root.AddFile(new DriveFile(webrootpath + dirSep + "welcome.html", root));
                root.AddFile(new DriveFile(webrootpath + dirSep + "index.html", root));

                root.AddDirectory("pages", webrootpath + dirSep + "pages");

                // The server's default page list is cleared, so only welcome.html and index.html,
                // in that order, are registered.
                server.DefaultPages.Clear();
                server.DefaultPages.Add("welcome.html");
                server.DefaultPages.Add("index.html");

                // The generated 'system' page receives the KnownServices collection and is added
                // to the root like a file.
                Calrara.Server.Services.Http.Pages.Services s = new Calrara.Server.Services.Http.Pages.Services("system", root);
                s.SetServices(KnownServices);
                root.AddFile(s);
                
                server.ServerName = "OMNIA";

                string usersPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + dirSep + "users";
                // Authentication is switched on only when a users file exists next to the
                // executable.
                if (File.Exists(usersPath))
                {
                    LoadUsers(usersPath);
                    server.Authenticator = authenticator;
                    server.RequireAuthentication = true;
                }

                server.Start();
                Util.Logger.Instance.Info(this.ServiceName + ": webserver started " + port);
            }
            catch (Exception e)  
            {
                // Any failure during setup is logged, and server.Start is then skipped.
                Util.Logger.Instance.Error(e.ToString());
            }
        }

        /// <summary>
        /// Overwrites the users file with one 'name hash' line for each user the authenticator
        /// holds, the layout LoadUsers reads back.
        /// </summary>
        private void WriteUsers(string usersPath)
        {
            StreamWriter u = File.CreateText(usersPath);
            ICollection usernames = authenticator.Users;
            foreach (String username in usernames)
            {
                string hash = authenticator.GetPasswordHash(username);
                u.WriteLine(username + " " + hash);
            }
            u.Close();
        }

        private void LoadUsers(string usersPath)
        {
            StreamReader s = File.OpenText(usersPath);
            string line = null;
            while ((line = s.ReadLine()) != null)
            {
                // Each line is split on spaces: the first part is the user name and the second is
                // the stored hash, added as a hash. A line without a space throws, ending setup
                // through StartService's catch.
                string[] parts = line.Split(new char[] { ' ' });
                authenticator.AddUserByHash(parts[0], parts[1]);
            }
            s.Close();
        }

        protected override void StopService()
        {
            try
            {
                server.Stop();
            }
            catch (Exception e)
            {
                Util.Logger.Instance.Error(e.ToString());
            }
            Util.Logger.Instance.Info(this.ServiceName + ": webservice stopped");
        }

        public override string GetServiceCard()
        {
            // Reads the port from the server created in StartService.
            return this.ServiceName + " is listening on port:" + server.Port;
        }



        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ServiceName = "Omnia Web Administration Service";
        }

        // Fields
        private HttpWebServer server;
        private BasicAuthenticator authenticator = new BasicAuthenticator();
        private IContainer components;
    }
}
