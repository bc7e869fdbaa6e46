// Several files import nordelor.common, .shell, .Types, .Models and .Classes, which hold no type
// any more; declaring the namespaces keeps those using lines valid.
namespace nordelor
{
    namespace common { }
    namespace shell { }
    namespace Types { }
    namespace Models { }
    namespace Classes { }
}

// The bank statement parser ytgb.ytgb is BankStatementImport.BankStatementImporter; the
// "using ytgb;" lines of five files stay valid through this declaration.
namespace ytgb { }
