// One saved unit, written to Units.xml by SaveLoadXML.
public class Item
{
    public string name;
    public int count;
}
