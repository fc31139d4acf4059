/*
 * Named model on DbObjectModel, which supplies the Id, mapped by the handler it names.
 */
using Leafing.Data.Definition;

namespace OrmCommon
{
    [InstanceHandler(typeof(DataMappers.PersonalComputerObjectHandler))]
    public class PersonalComputer : DbObjectModel<PersonalComputer>
    {
        public string Name { get; set; }
    }
}
