using System.Reflection;

// NorteBex's version, shown in the main window's title ("NorteBex Major.Minor.Build").
[assembly: AssemblyTitle("NorteBex")]
[assembly: AssemblyVersion("1.2.0.0")]
