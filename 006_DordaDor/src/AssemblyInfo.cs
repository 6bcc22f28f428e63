using System;
using System.Runtime.InteropServices;

[assembly: ImportedFromTypeLib("DordaDor")]
[assembly: Guid("65fd5da0-ec84-11d4-aac4-fa3f0b5b2472")]
