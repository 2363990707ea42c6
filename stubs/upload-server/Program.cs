// Runs the upload stand-in: dotnet run --project stubs/upload-server -- [URL] [FOLDER]
UploadServer.Create (args.Length > 0 ? args [0] : "http://127.0.0.1:8080", args.Length > 1 ? args [1] : "uploads").Run ();
