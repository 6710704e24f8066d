using System;
using System.IO;
using Xunit;

// WinForms controls are made on one thread at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Belvanor.Tests
{
	/// <summary>A fresh folder for one test, removed afterwards.</summary>
	public class TempDir : IDisposable
	{
		public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N"));
		public TempDir() { Directory.CreateDirectory(Path); }
		public string this[string name] { get { return System.IO.Path.Combine(Path, name); } }
		public void Dispose() { Directory.Delete(Path, true); }
	}
}
