// The program sees the stand-ins' internal members, as one compilation of the parts would (the parts were
// written against the VCL's protected-internal members).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Analysis")]
