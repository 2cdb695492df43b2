namespace EvmelioGame
{
}
