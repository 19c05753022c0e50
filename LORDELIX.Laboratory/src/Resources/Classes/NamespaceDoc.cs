// FrmMain2.WorklistsAndStore.cs imports this namespace; it holds no class.
namespace LORDELIX.Laboratory.Resources.Classes { internal static class NamespaceDoc { } }
