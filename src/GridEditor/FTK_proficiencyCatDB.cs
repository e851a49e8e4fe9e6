using UnityEngine;
using GridEditor;

namespace GridEditor
{
public partial class FTK_proficiencyCatDB : GEDataArray <FTK_proficiencyCat>
{
}

}
