// Stand-ins for namespaces the game's scripts import and use nothing from (Unity's UI module,
// Mono.Data.Sqlite): declared empty so the imports resolve.
namespace UnityEngine.UI { }
namespace Mono.Data.Sqlite { }
