/*
 * Assembly-level attribute that holds one patch-level string, set through its constructor and
 * exposed read-only.
 */
using System;
using System.Runtime.InteropServices;

[ComVisible(true)]
[AttributeUsage(AttributeTargets.Assembly, Inherited = false)]
public sealed class AssemblyPatchLevelAttribute : Attribute
{
    public AssemblyPatchLevelAttribute(string patchLevel) {
        this.PatchLevel = patchLevel;
    }
    public string PatchLevel { get; }
}
