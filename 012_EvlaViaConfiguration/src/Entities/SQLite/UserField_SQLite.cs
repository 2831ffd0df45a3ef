namespace EvlaVia.Configuration.Entities.SQLite
{
}
