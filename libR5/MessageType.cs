/*
 * Message kinds numbered from 0 in declaration order, so inserting or reordering members renumbers
 * every member after the change.
 */
namespace libR5
{
    public enum MessageType
    {
        change,
        Project,
        FileLoaded,
        Action_AddElement,
        Action_MoveSelection,
        AddEpisodes,
        addNewMember,
        ADJUST_PARAMETER,
        changeStatus,
        delmember,
        episodeChange,
        PASS_SET_MARKERS,
        PORT_IS_RELEASED,
        portparameter,
        RemoveEpisodes,
        rename,
        Replacings,
        SavedScreen,
    }
}
