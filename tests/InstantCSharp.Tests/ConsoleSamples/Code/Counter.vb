Public Class Counter
    Private _count As Integer

    Public Sub Increment()
        _count += 1
    End Sub

    Public ReadOnly Property Count() As Integer
        Get
            Return _count
        End Get
    End Property
End Class
