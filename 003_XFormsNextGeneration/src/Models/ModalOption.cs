namespace XFormsNextGeneration.Models
{
    /// <summary>
    /// What a modal form is opened to do; Add and AddNew name the same option.
    /// </summary>
    public enum ModalOption
    {
        Add,
        AddNew = Add,
        Edit,
        Delete
    }
}
