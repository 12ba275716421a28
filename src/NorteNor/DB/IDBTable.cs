/*
 * Table operations contract: create, insert, update, remove, exist, count, delete all.
 */
namespace NorteNor.DB
{
  public interface IDBTable
  {
    void CreateTable();
    bool Insert();
    bool Update();
    bool Remove();
    bool Exist();
    int Count();
    int DeleteAll();
    
  }
}
