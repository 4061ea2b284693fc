/*
 * Contract implemented by ThemesService, which builds the list from theme folders on disk.
 */
using System.Collections.Generic;
using Models.Entities;

namespace Models.Interface
{
    public interface IThemes
    {
        List<Themes> GetThemesList();
    }
}
