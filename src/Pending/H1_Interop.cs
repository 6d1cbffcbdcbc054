// PLACEHOLDER ONLY: MainForm.2.cs names this namespace; the licensing stand-in replaces it.
namespace Interop.LicProtector { internal class Placeholder { } }
namespace LicProtector { internal class Placeholder { } }
