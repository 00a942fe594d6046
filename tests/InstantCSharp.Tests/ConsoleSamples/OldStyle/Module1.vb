Public Module Greeting
    Public Function Message(ByVal name As String) As String
        Return "Hello, " & name
    End Function
End Module
