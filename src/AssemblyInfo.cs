using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System;
using System.Security.Permissions;

// Version information for an assembly consists of the following four values:
//
//      Major Version
//      Minor Version 
//      Build Number
//      Revision
//
[assembly: AssemblyVersion("38.0.0.0")]
[assembly: InternalsVisibleTo("PriraRix.Tests")]
