/// <summary>
/// Weapon contract exposing an integer id and a setter for its bullet count.
/// </summary>
public interface IWeapon
{
    int getWeaponID();
    void setWeaponBulets(int bullets);
}
