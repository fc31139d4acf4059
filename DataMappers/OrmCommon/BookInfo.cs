/*
 * Plain IDbObject model for a book: name, ISBN, purchase date and count, with no Id member, mapped
 * by the handler it names.
 */
using System;
using Leafing.Data.Definition;

namespace OrmCommon
{
    [InstanceHandler(typeof(DataMappers.BookInfoDbHandler))]
    public class BookInfo : IDbObject
    {
        public string BookName { get; set; }
        public string ISBN { get; set; }
        public Date BuyDate { get; set; }
        public long Count { get; set; }
    }
}
