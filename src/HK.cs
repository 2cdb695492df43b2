namespace HK
{
}
