/*
 * The enum is marked obsolete with error: true, so any use fails compilation.
 */
using System;

namespace EVMETEC.Common.Extensions;

[Obsolete("Use EVMETEC.Soa.Clients.Reflection.TypeCategory", error: true)]
public enum TypeCategory 
{ 
    Atom, 
    Complex 
};
