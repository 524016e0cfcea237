// Stands in for the VectorDraw.Professional namespaces that vdFormsRes imports without using a type of them.
namespace VectorDraw.Professional.vdObjects { internal static class vdFormsResNamespace { } }
namespace VectorDraw.Professional.vdCollections { internal static class vdFormsResNamespace { } }
namespace VectorDraw.Professional.vdPrimaries { internal static class vdFormsResNamespace { } }
namespace VectorDraw.Professional.vdFigures { internal static class vdFormsResNamespace { } }
