using System.Runtime.CompilerServices;

// Formulas and XYZ are internal: the tests and the example reach them as friends.
[assembly: InternalsVisibleTo("Tests")]
[assembly: InternalsVisibleTo("ClientPlatformExample")]
